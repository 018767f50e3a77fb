/*
 * Entity that stores a named component as a JSON string, linked to a project and to accounts. The
 * two static helpers convert objects to and from that JSON with identically configured Newtonsoft
 * serializers; the settings must match on both sides, since type names ($type) and object
 * references ($id/$ref) written by one are only resolved if the other reads them the same way.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;
using System.Linq;
using System.Text;

namespace MelbeTor.Structures
{   
    [Serializable]
    public class ComponentBlob
    {
        /// <summary>
        /// MUST BE FIST to indicate MASTER section
        /// </summary>
        [Key]
        public Guid ComponentGuid { get; set; }

        public String Name { get; set; }
        public ComponentBlobTypes ComponentType { get; set; }
        /// <summary>
        /// Holds the JSON text produced by ObjectToJsonString.
        /// </summary>
        public String Data { get; set; }

        public static String ObjectToJsonString(Object obj)
        {
            // Members at their default value are left out of the output, and reference metadata is
            // written so shared or cyclic object graphs survive the round trip.
            JsonSerializer serializer = new JsonSerializer
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Serialize,
                PreserveReferencesHandling = PreserveReferencesHandling.Objects,
                DefaultValueHandling = DefaultValueHandling.Ignore,
                ContractResolver = new WritablePropertiesOnlyResolver(),
                TypeNameHandling = TypeNameHandling.Auto,
                ObjectCreationHandling = ObjectCreationHandling.Replace
            };

            StringBuilder stringBuilder = new StringBuilder();
            using (StringWriter textWriter = new StringWriter(stringBuilder))
            {
                using (JsonTextWriter jsonWriter = new JsonTextWriter(textWriter))
                {
                    serializer.Serialize(jsonWriter, obj);
                }
            }

            // Both writers are disposed before the builder is read, so all buffered JSON has been
            // flushed into it.
            return stringBuilder.ToString();
        }

        /// <summary>
        /// SERIAZER ADAPTERS - for supporting changes in data structures
        /// This prevents loosing stored data in tables when changing internal C# data structures
        /// </summary>
        public static Object JsonStringToObject<T>(String json)
        {
            JsonSerializer serializer = new JsonSerializer
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Serialize,
                PreserveReferencesHandling = PreserveReferencesHandling.Objects,
                DefaultValueHandling = DefaultValueHandling.Ignore,
                ContractResolver = new WritablePropertiesOnlyResolver(),
                TypeNameHandling = TypeNameHandling.Auto,
                ObjectCreationHandling = ObjectCreationHandling.Replace
            };

            using (var reader = new StringReader(json))
            {                
                // Returns object whose runtime type is T, so callers must cast;
                // TypeNameHandling.Auto lets embedded $type entries restore derived types.
                return serializer.Deserialize(reader, typeof(T));
            }
        }

        //Configs and their configurations with members from several projects/accounts for providing shared configurations
        public virtual Projects Project { get; set; }
        public virtual ICollection<Accounts> Accounts { get; set; }
    }

}
