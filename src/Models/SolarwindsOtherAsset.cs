/*
 * Holds one non-hardware asset as read from or written to JSON, with nested owner, user, site,
 * department, type, category and status records. Extra fields live only in the CustomFieldsValues
 * list of name/value entries. Each convenience property, such as RoomNumber, finds the first entry
 * whose Name equals its key, and its setter updates that entry or appends a new one. These
 * properties carry JsonIgnore, so their values reach JSON only inside the list.
 */
using JsonIgnore = System.Text.Json.Serialization.JsonIgnoreAttribute;
using Condition = System.Text.Json.Serialization.JsonIgnoreCondition;

namespace Solarwinds.Api.Models
{
    public class SolarwindsOtherAsset
    {
        /// <summary>
        /// Each key is compared with == against CustomFieldsValue.Name, so it must match the field
        /// name exactly, case and spaces included. Renaming a key makes its property stop finding
        /// entries that are already in the list.
        /// </summary>
        private const string PurchasingUnitKey = "Purchasing Unit";
        private const string RoomNumberKey = "Room Number";
        private const string MacAddressKey = "MAC Address";
        private const string PasAssetNumberKey = "PAS Asset Number";
        private const string AcsAssetNumberKey = "ACS Asset Number";
        private const string OperatingSystemKey = "Operating System";
        private const string CapitalEquipmentTagKey = "Capital Equipment Tag";
        private const string VoipNumberKey = "VOIP Number";
        private const string InventoryUrlKey = "Inventory URL";
        private const string PurchaseDateKey = "Purchase Date";
        private const string VipAssetKey = "VIP Asset";

        public SolarwindsOtherAsset()
        {
            // Starting with an empty list lets the getters return null and the setters append
            // entries on a new asset, instead of failing on a null list.
            CustomFieldsValues = new List<CustomFieldsValue>();
        }

        public object? Custom { get; set; }
        public long? Id { get; set; }
        public string Name { get; set; }
        public string Href { get; set; }
        public Owner Owner { get; set; }
        public User User { get; set; }
        public string Description { get; set; }
        public string AssetId { get; set; }
        public SolarwindsSite Site { get; set; }
        public SolarwindsDepartment Department { get; set; }
        public AssetType AssetType { get; set; }
        public Category Category { get; set; }
        public Status Status { get; set; }
        public string IpAddress { get; set; }
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public string SerialNumber { get; set; }
        /// <summary>
        /// CreatedAt and UpdatedAt are not nullable, so when the JSON lacks them they stay at
        /// DateTime.MinValue and that value is written out.
        /// </summary>
        public DateTime CreatedAt { get; set; }
        public DateTime UpdatedAt { get; set; }
        /// <summary>
        /// WhenWritingDefault drops each of these members from the output while it is null; an
        /// empty list is still written.
        /// </summary>
        [JsonIgnore(Condition = Condition.WhenWritingDefault)]
        public object? Address { get; set; }
        [JsonIgnore(Condition = Condition.WhenWritingDefault)]
        public List<object> Tasks { get; set; }
        [JsonIgnore(Condition = Condition.WhenWritingDefault)]
        public object MaintenanceContract { get; set; }
        [JsonIgnore(Condition = Condition.WhenWritingDefault)]
        public object LeaseContract { get; set; }
        [JsonIgnore(Condition = Condition.WhenWritingDefault)]
        public List<object> Incidents { get; set; }
        [JsonIgnore(Condition = Condition.WhenWritingDefault)]
        public object Purchase { get; set; }
        [JsonIgnore(Condition = Condition.WhenWritingDefault)]
        public List<object> PurchaseOrders { get; set; }
        [JsonIgnore(Condition = Condition.WhenWritingDefault)]
        public List<object> Tags { get; set; }
        [JsonIgnore(Condition = Condition.WhenWritingDefault)]
        public List<HardwareDate> HardwareDates { get; set; }
        [JsonIgnore(Condition = Condition.WhenWritingDefault)]
        public object Latitude { get; set; }
        [JsonIgnore(Condition = Condition.WhenWritingDefault)]
        public object Longitude { get; set; }
        /// <summary>
        /// This list backs every custom field property below. Entries with the same Name can
        /// coexist, but the properties only read and change the first one.
        /// </summary>
        public List<CustomFieldsValue> CustomFieldsValues { get; set; }

        /// <summary>
        /// Pattern shared by the custom field properties: the getter returns the Value of the first
        /// entry whose Name equals the key, or null when no entry has that name.
        /// </summary>
        [JsonIgnore]
        public string PurchasingUnit
        {
            get { return CustomFieldsValues.FirstOrDefault(p => p.Name == PurchasingUnitKey)?.Value; }
            set
            {
                // The setter reuses the first matching entry, or appends one named by the key when
                // none exists, then stores the value. For example, setting "B12" on an empty list
                // leaves one entry with Name "Purchasing Unit", Value "B12" and RawValue null.
                // Setting null also creates an entry, with a null Value.
                CustomFieldsValue? c = CustomFieldsValues.FirstOrDefault(p => p.Name == PurchasingUnitKey);
                if (c is null)
                {
                    c = new CustomFieldsValue { Name = PurchasingUnitKey };
                    CustomFieldsValues.Add(c);
                }
                c.Value = value;
            }
        }

        /// <summary>
        /// Keyed by "Room Number", with the same first-match read and append-on-set write.
        /// </summary>
        [JsonIgnore]
        public string RoomNumber
        {
            get { return CustomFieldsValues.FirstOrDefault(p => p.Name == RoomNumberKey)?.Value; }
            set
            {
                CustomFieldsValue? c = CustomFieldsValues.FirstOrDefault(p => p.Name == RoomNumberKey);
                if (c is null)
                {
                    c = new CustomFieldsValue { Name = RoomNumberKey };
                    CustomFieldsValues.Add(c);
                }
                c.Value = value;
            }
        }

        /// <summary>
        /// Keyed by "MAC Address"; the value is stored exactly as given, without formatting.
        /// </summary>
        [JsonIgnore]
        public string MacAddress
        {
            get { return CustomFieldsValues.FirstOrDefault(p => p.Name == MacAddressKey)?.Value; }
            set
            {
                CustomFieldsValue? c = CustomFieldsValues.FirstOrDefault(p => p.Name == MacAddressKey);
                if (c is null)
                {
                    c = new CustomFieldsValue { Name = MacAddressKey };
                    CustomFieldsValues.Add(c);
                }
                c.Value = value;
            }
        }


        /// <summary>
        /// Keyed by "ACS Asset Number" and kept apart from the PAS number below.
        /// </summary>
        [JsonIgnore]
        public string AcsAssetNumber
        {
            get { return CustomFieldsValues.FirstOrDefault(p => p.Name == AcsAssetNumberKey)?.Value; }
            set
            {
                CustomFieldsValue? c = CustomFieldsValues.FirstOrDefault(p => p.Name == AcsAssetNumberKey);
                if (c is null)
                {
                    c = new CustomFieldsValue { Name = AcsAssetNumberKey };
                    CustomFieldsValues.Add(c);
                }
                c.Value = value;
            }
        }

        /// <summary>
        /// Keyed by "PAS Asset Number"; it reads and writes Value only, not RawValue.
        /// </summary>
        [JsonIgnore]
        public string PasAssetNumber
        {
            get { return CustomFieldsValues.FirstOrDefault(p => p.Name == PasAssetNumberKey)?.Value; }
            set
            {
                CustomFieldsValue? c = CustomFieldsValues.FirstOrDefault(p => p.Name == PasAssetNumberKey);
                if (c is null)
                {
                    c = new CustomFieldsValue { Name = PasAssetNumberKey };
                    CustomFieldsValues.Add(c);
                }
                c.Value = value;
            }
        }

        /// <summary>
        /// Keyed by "Operating System"; the getter yields null until an entry with that name
        /// exists.
        /// </summary>
        [JsonIgnore]
        public string OperatingSystem
        {
            get { return CustomFieldsValues.FirstOrDefault(p => p.Name == OperatingSystemKey)?.Value; }
            set
            {
                CustomFieldsValue? c = CustomFieldsValues.FirstOrDefault(p => p.Name == OperatingSystemKey);
                if (c is null)
                {
                    c = new CustomFieldsValue { Name = OperatingSystemKey };
                    CustomFieldsValues.Add(c);
                }
                c.Value = value;
            }
        }

        /// <summary>
        /// Keyed by "Capital Equipment Tag"; the match against entry names is case-sensitive.
        /// </summary>
        [JsonIgnore]
        public string CapitalEquipmentTag
        {
            get { return CustomFieldsValues.FirstOrDefault(p => p.Name == CapitalEquipmentTagKey)?.Value; }
            set
            {
                CustomFieldsValue? c = CustomFieldsValues.FirstOrDefault(p => p.Name == CapitalEquipmentTagKey);
                if (c is null)
                {
                    c = new CustomFieldsValue { Name = CapitalEquipmentTagKey };
                    CustomFieldsValues.Add(c);
                }
                c.Value = value;
            }
        }

        /// <summary>
        /// Keyed by "VOIP Number", written in capitals as in the key constant.
        /// </summary>
        [JsonIgnore]
        public string VoipNumber
        {
            get { return CustomFieldsValues.FirstOrDefault(p => p.Name == VoipNumberKey)?.Value; }
            set
            {
                CustomFieldsValue? c = CustomFieldsValues.FirstOrDefault(p => p.Name == VoipNumberKey);
                if (c is null)
                {
                    c = new CustomFieldsValue { Name = VoipNumberKey };
                    CustomFieldsValues.Add(c);
                }
                c.Value = value;
            }
        }

        /// <summary>
        /// Keyed by "VIP Asset"; the flag is kept as text, not as a bool.
        /// </summary>
        [JsonIgnore]
        public string VipAsset
        {
            get { return CustomFieldsValues.FirstOrDefault(p => p.Name == VipAssetKey)?.Value; }
            set
            {
                CustomFieldsValue? c = CustomFieldsValues.FirstOrDefault(p => p.Name == VipAssetKey);
                if (c is null)
                {
                    c = new CustomFieldsValue { Name = VipAssetKey };
                    CustomFieldsValues.Add(c);
                }
                c.Value = value;
            }
        }

        /// <summary>
        /// Keyed by "Inventory URL", and separate from the computed ServiceDeskUrl below.
        /// </summary>
        [JsonIgnore]
        public string InventoryUrl
        {
            get { return CustomFieldsValues.FirstOrDefault(p => p.Name == InventoryUrlKey)?.Value; }
            set
            {
                CustomFieldsValue? c = CustomFieldsValues.FirstOrDefault(p => p.Name == InventoryUrlKey);
                if (c is null)
                {
                    c = new CustomFieldsValue { Name = InventoryUrlKey };
                    CustomFieldsValues.Add(c);
                }
                c.Value = value;
            }
        }

        /// <summary>
        /// Unlike the other custom field properties, the getter reads RawValue rather than Value,
        /// so for an entry from the server whose two values differ it reports the raw one.
        /// </summary>
        [JsonIgnore]
        public string PurchaseDate
        {
            get { return CustomFieldsValues.FirstOrDefault(p => p.Name == PurchaseDateKey)?.RawValue; }
            set
            {
                CustomFieldsValue? c = CustomFieldsValues.FirstOrDefault(p => p.Name == PurchaseDateKey);
                if (c is null)
                {
                    c = new CustomFieldsValue { Name = PurchaseDateKey };
                    CustomFieldsValues.Add(c);
                }

                // Both fields get the same string, so RawValue, which this getter reads, and
                // Value, which the entry's ToString uses, are equal after a set.
                c.RawValue = value;
                c.Value = value;
            }
        }

        /// <summary>
        /// Read-only and ignored by JSON. It joins Id and the lower-cased Name with a hyphen, so Id
        /// 42 with Name "Printer A" ends the link with other_assets/42-printer a.
        /// </summary>
        [JsonIgnore]
        public string? ServiceDeskUrl
        {
            get
            {
                return $"https://servicedesk.example/other_assets/{Id}-{Name.ToLower()}";
            }
        }

        /// <summary>
        /// Gives the name, or the type name when Name is null or empty.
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
}
