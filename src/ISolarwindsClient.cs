/*
 * Groups seven service interfaces behind one client, each exposed as a get-only property.
 */
namespace Solarwinds.Api;

public interface ISolarwindsClient
{
    IOtherAssets OtherAssets { get; }
    IDepartments Departments { get; }
    ISites Sites { get; }
    ICustomFields CustomFields { get; }
    IUsers Users { get; }
    IGroups Groups { get; }
    IChanges Changes { get; }
}
