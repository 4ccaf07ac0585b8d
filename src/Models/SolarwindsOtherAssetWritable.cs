/*
 * Presents a SolarwindsOtherAsset in a reduced JSON shape and forwards each property to the
 * wrapped instance instead of holding its own copy. In JSON, Owner and User are replaced by their
 * IDs, and the custom field entries are nested under a CustomFieldsValues wrapper. Href, Category
 * and the contract, purchase, task and location members of the asset have no counterpart here, so
 * they never appear in this type's JSON. Build it around an existing asset to write out that
 * asset's current values.
 */
using Condition = System.Text.Json.Serialization.JsonIgnoreCondition;
using JsonIgnore = System.Text.Json.Serialization.JsonIgnoreAttribute;

namespace Solarwinds.Api.Models
{
    public class SolarwindsOtherAssetWritable
    {
        /// <summary>
        /// Never replaced after construction. Every forwarding property reads and writes this
        /// instance, so changes made through the wrapper show on the asset passed in, and changes
        /// to that asset show here.
        /// </summary>
        private readonly SolarwindsOtherAsset _otherAsset;

        /// <summary>
        /// The parameterless form wraps a new asset, whose custom field list starts empty.
        /// </summary>
        public SolarwindsOtherAssetWritable() : this(new SolarwindsOtherAsset()) { }
        public SolarwindsOtherAssetWritable(SolarwindsOtherAsset otherAsset)
        {
            _otherAsset = otherAsset;
            // Created after _otherAsset is set, because the wrapper captures that reference.
            CustomFieldsValues = new CustomFieldsValues(_otherAsset);
        }

        public object? Custom
        {
            get { return _otherAsset.Custom; }
            set { _otherAsset.Custom = value; }
        }

        public long? Id
        {
            get { return _otherAsset.Id; }
            set { _otherAsset.Id = value; }
        }

        public string Name
        {
            get { return _otherAsset.Name; }
            set { _otherAsset.Name = value; }
        }

        public string Description
        {
            get { return _otherAsset.Description; }
            set { _otherAsset.Description = value; }
        }

        public string AssetId
        {
            get { return _otherAsset.AssetId; }
            set { _otherAsset.AssetId = value; }
        }

        public SolarwindsSite Site
        {
            get { return _otherAsset.Site; }
            set { _otherAsset.Site = value; }
        }

        public SolarwindsDepartment Department
        {
            get { return _otherAsset.Department; }
            set { _otherAsset.Department = value; }
        }

        public AssetType AssetType
        {
            get { return _otherAsset.AssetType; }
            set { _otherAsset.AssetType = value; }
        }

        public Status Status
        {
            get { return _otherAsset.Status; }
            set { _otherAsset.Status = value; }
        }

        public string IpAddress
        {
            get { return _otherAsset.IpAddress; }
            set { _otherAsset.IpAddress = value; }
        }

        public string Manufacturer
        {
            get { return _otherAsset.Manufacturer; }
            set { _otherAsset.Manufacturer = value; }
        }

        public string Model
        {
            get { return _otherAsset.Model; }
            set { _otherAsset.Model = value; }
        }

        public string SerialNumber
        {
            get { return _otherAsset.SerialNumber; }
            set { _otherAsset.SerialNumber = value; }
        }

        /// <summary>
        /// Owner and User are kept out of the JSON; only their IDs are sent, through
        /// TechnicalContactId and UserId.
        /// </summary>
        [JsonIgnore]
        public Owner Owner
        {
            get { return _otherAsset.Owner; }
            set { _otherAsset.Owner = value; }
        }

        /// <summary>
        /// Null when Owner is null; an owner with Id 17 is written as 17.
        /// </summary>
        public long? TechnicalContactId => _otherAsset.Owner?.Id;

        [JsonIgnore]
        public User User
        {
            get { return _otherAsset.User; }
            set { _otherAsset.User = value; }
        }

        /// <summary>
        /// Derived from User in the same way; it has no setter, so it cannot be assigned directly.
        /// </summary>
        public long? UserId => _otherAsset.User?.Id;

        public DateTime CreatedAt
        {
            get { return _otherAsset.CreatedAt; }
            set { _otherAsset.CreatedAt = value; }
        }

        public DateTime UpdatedAt
        {
            get { return _otherAsset.UpdatedAt; }
            set { _otherAsset.UpdatedAt = value; }
        }

        /// <summary>
        /// Assigning another wrapper changes what is serialized here, but leaves the wrapped
        /// asset's own list untouched.
        /// </summary>
        public CustomFieldsValues CustomFieldsValues { get; set; }

        /// <summary>
        /// The custom field properties forward to the asset's lookups and carry JsonIgnore, so
        /// their values are sent only as entries in CustomFieldsValues.
        /// </summary>
        [JsonIgnore]
        public string PurchasingUnit
        {
            get { return _otherAsset.PurchasingUnit; }
            set { _otherAsset.PurchasingUnit = value; }
        }

        [JsonIgnore]
        public string RoomNumber
        {
            get { return _otherAsset.RoomNumber; }
            set { _otherAsset.RoomNumber = value; }
        }

        [JsonIgnore]
        public string MacAddress
        {
            get { return _otherAsset.MacAddress; }
            set { _otherAsset.MacAddress = value; }
        }


        [JsonIgnore]
        public string AcsAssetNumber
        {
            get { return _otherAsset.AcsAssetNumber; }
            set { _otherAsset.AcsAssetNumber = value; }
        }

        [JsonIgnore]
        public string PasAssetNumber
        {
            get { return _otherAsset.PasAssetNumber; }
            set { _otherAsset.PasAssetNumber = value; }
        }

        [JsonIgnore]
        public string OperatingSystem
        {
            get { return _otherAsset.OperatingSystem; }
            set { _otherAsset.OperatingSystem = value; }
        }

        [JsonIgnore]
        public string CapitalEquipmentTag
        {
            get { return _otherAsset.CapitalEquipmentTag; }
            set { _otherAsset.CapitalEquipmentTag = value; }
        }

        [JsonIgnore]
        public string VoipNumber
        {
            get { return _otherAsset.VoipNumber; }
            set { _otherAsset.VoipNumber = value; }
        }
        [JsonIgnore]
        public string InventoryUrl
        {
            get { return _otherAsset.InventoryUrl; }
            set { _otherAsset.InventoryUrl = value; }
        }

        /// <summary>
        /// Forwards to the asset, which stores the string in both RawValue and Value.
        /// </summary>
        [JsonIgnore]
        public string PurchaseDate
        {
            get { return _otherAsset.PurchaseDate; }
            set { _otherAsset.PurchaseDate = value; }
        }

        [JsonIgnore]
        public string? ServiceDeskUrl => _otherAsset.ServiceDeskUrl;

        [JsonIgnore]
        public string VipAsset
        {
            get { return _otherAsset.VipAsset; }
            set { _otherAsset.VipAsset = value; }
        }

        /// <summary>
        /// Same name-or-type-name rule as the wrapped asset.
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(Name))
            {
                return base.ToString();
            }
            return Name;
        }
    }

    /// <summary>
    /// Adds one level of nesting to the custom field list in JSON: an object whose member
    /// CustomFieldsValue holds the entries.
    /// </summary>
    public class CustomFieldsValues
    {
        private SolarwindsOtherAsset _otherAsset;
        public CustomFieldsValues(SolarwindsOtherAsset otherAsset)
        {
            _otherAsset = otherAsset;
        }
        /// <summary>
        /// Returns the asset's live list, not a copy, so entries added or changed through it land
        /// on the asset.
        /// </summary>
        public IList<CustomFieldsValue> CustomFieldsValue => _otherAsset.CustomFieldsValues;
    }
}
