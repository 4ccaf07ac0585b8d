using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Extensions.Logging;

namespace Solarwinds.Api
{
    /// <summary>
    /// Shared base for resource clients; holds the JSON options that every request body and
    /// response body use.
    /// </summary>
    public abstract class BaseResourceClient
    {
        /// <summary>
        /// JSON serializer options compatible with Solarwinds.
        /// </summary>
        public JsonSerializerOptions SerializerOptions { get; }

        /// <summary>
        /// Logger instance for recording information or warnings.
        /// </summary>
        protected ILogger? Logger { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseResourceClient"/> class.
        /// </summary>
        /// <param name="logger">Logging interface</param>
        protected BaseResourceClient(ILogger? logger)
        {
            // Snake-case naming maps a property like DueAt to "due_at". Response fields with no
            // matching property are skipped instead of throwing.
            SerializerOptions = new JsonSerializerOptions
            {
                PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower,
                UnmappedMemberHandling = JsonUnmappedMemberHandling.Skip
            };
            Logger = logger;
        }

        /// <summary>
        /// This overload keeps the caller's options and leaves Logger null, so every Logger?. call
        /// is skipped.
        /// </summary>
        protected BaseResourceClient(JsonSerializerOptions serializerOptions)
        {
            SerializerOptions = serializerOptions;
        }
    }
}
