/*
 * Saves a project as a zip archive holding a version marker entry and an indented JSON document of
 * the whole object graph, and loads it back. Serialize writes to a temporary file beside the
 * target and copies it over the target only after the archive is complete. Deserialize checks the
 * marker and version, then reads the JSON through a binder that limits which types $type names may
 * resolve to. After loading, it swaps the deserialized country, concrete classes and dowel
 * elements for repository instances fetched by Id. Both directions use the same contract resolver
 * and Point2d converter, so a format change on one side must be matched on the other.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Numerics;
using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using torronia.Toolkit.Geometry;

namespace TelvoZo.Fensanor.Services
{
    public class FensanorProjectSerializer
    {
        protected static readonly Version CurrentDataVersion = new Version( 1, 0, 0, 0 );

        /// <summary>
        /// These repositories are not used while the JSON is read; they are used afterwards to swap
        /// deserialized objects for catalog instances by Id.
        /// </summary>
        private ICountryRepository countryRepository;
        private IDowelSystemElementRepository dowelSystemElementRepository;
        private IMaterialRepository materialRepository;

        public FensanorProjectSerializer(ICountryRepository countryRepository, IMaterialRepository materialRepository, IDowelSystemElementRepository dowelSystemElementRepository)
        {
            this.countryRepository = countryRepository;
            this.materialRepository = materialRepository;
            this.dowelSystemElementRepository = dowelSystemElementRepository;
        }

        public void Serialize(FensanorProject project, string fileName)
        {
            // Finds an unused temporary name: x.tmp first, then x.tmp1, x.tmp2 and so on. If x.tmp
            // and x.tmp1 exist, x.tmp2 is used, so FileMode.Create never truncates an existing
            // file.
            string tempFileName = $"{fileName}.tmp";
            int i = 1;

            while (File.Exists(tempFileName))
            {
                tempFileName = $"{fileName}.tmp{i++:D}";
            }

            try
            {
                // Disposing the ZipArchive writes the central directory and disposes the
                // FileStream it was given. That must finish before File.Copy below, or the copy
                // would be incomplete or blocked by the open handle.
                using (var zipArchive = new ZipArchive(new FileStream(tempFileName, FileMode.Create), ZipArchiveMode.Create))
                {
                    using (var versionFile = new StreamWriter(zipArchive.CreateEntry(".fensanorproject").Open()))
                    {
                        versionFile.WriteLine(CurrentDataVersion);
                    }

                    using (var projectDataFile = new StreamWriter(zipArchive.CreateEntry("projectdata.json").Open()))
                    {
                        // PreserveReferencesHandling.All emits $id/$ref, so objects shared in
                        // several places, such as positions used as dictionary keys, stay shared
                        // after loading. TypeNameHandling.Auto adds $type only where the runtime
                        // type differs from the declared one.
                        var projectSerializer = new JsonSerializer()
                        {
                            ContractResolver = new GeometryTypesContractResolver(),
                            Formatting = Formatting.Indented,
                            TypeNameHandling = TypeNameHandling.Auto,
                            PreserveReferencesHandling = PreserveReferencesHandling.All
                        };

                        projectSerializer.Converters.Add(new GeometryTypeConverter());

                        projectSerializer.Serialize(projectDataFile, project);
                    }
                }

                // The target is overwritten only after the archive is fully written. If anything
                // above throws, the existing file stays untouched.
                File.Copy(tempFileName, fileName, true);
            }
            finally
            {
                // Runs on success and on failure, so the temporary file is removed either way.
                File.Delete(tempFileName);
            }
        }

        public FensanorProject Deserialize(string fileName)
        {
            FensanorProject deserializedProject = null;
            // Opened outside a using block so that the finally clause also disposes it when the
            // ZipArchive constructor throws, for example on a file that is not a zip.
            FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);

            try
            {
                using (var zipArchive = new ZipArchive(fileStream, ZipArchiveMode.Read))
                {
                    var versionEntry = zipArchive.GetEntry(".fensanorproject");

                    if (versionEntry == null)
                    {
                        throw new InvalidDataException("The project file is not an Fensanor project file.");
                    }
                    else
                    {
                        using (var versionFile = new StreamReader(versionEntry.Open()))
                        {
                            // A null line throws ArgumentNullException, and a malformed line
                            // throws a format or argument exception, before any JSON is read.
                            Version version = new Version(versionFile.ReadLine());

                            if (CurrentDataVersion < version)
                            {
                                throw new DataVersionException("The project file contains a newer data version.");
                            }
                        }
                    }

                    using (var projectDataFile = new StreamReader(zipArchive.GetEntry("projectdata.json").Open()))
                    {
                        // ObjectCreationHandling.Replace makes collections created by constructors
                        // get replaced by the file's contents instead of appended to. The binder
                        // checks every $type name before any instance of that type is created.
                        var projectSerializer = new JsonSerializer()
                        {
                            ContractResolver = new GeometryTypesContractResolver(),
                            ObjectCreationHandling = ObjectCreationHandling.Replace,
                            Formatting = Formatting.Indented,
                            TypeNameHandling = TypeNameHandling.Auto,
                            PreserveReferencesHandling = PreserveReferencesHandling.All,
                            Binder = new ProjectTypesBinder()
                        };

                        projectSerializer.Converters.Add(new GeometryTypeConverter());

                        deserializedProject = (FensanorProject)projectSerializer.Deserialize(projectDataFile, typeof(FensanorProject));
                    }
                }
            }
            finally
            {
                fileStream.Dispose();
            }

            // Runs after the archive is closed. Only the Id of each deserialized reference is
            // used, and its other saved fields are discarded in favour of the repository object.
            LoadAssociatedCountry(deserializedProject);
            LoadProjectPositions(deserializedProject);

            return deserializedProject;
        }

        private void LoadAssociatedCountry(FensanorProject project)
        {
            project.Country = countryRepository.GetCountry(project.Country.Id);
        }

        private void LoadProjectPositions(FensanorProject project)
        {
            // Positions are processed one at a time, and each one resolves its own concrete
            // classes and element results.
            foreach (var projectPosition in project.Positions)
            {
                LoadAssociatedElements(projectPosition);
            }
        }

        private void LoadAssociatedElements(ProjectPosition projectPosition)
        {
            LoadConcreteClasses(projectPosition);

            if (projectPosition.DesignResult != null)
            {
                // Flattens the element results of every dowel connection of the position.
                // Positions without a design result only get their concrete classes resolved. The
                // Cast throws InvalidCastException for any item that is not an ElementResult.
                foreach (var designResult in projectPosition.DesignResult.DowelConnectionResults.SelectMany(o => o.ElementResults).Cast<ElementResult>())
                {
                    // Each loader compares the exact runtime type of DowelSystemElement, so at
                    // most one of the five acts on a result. An element of any other type,
                    // including a subclass, matches none and keeps its deserialized instance.
                    LoadFensanorElementResults(designResult);
                    LoadFensanorDndElementResults(designResult);
                    LoadEgcodubelElementResults(designResult);
                    LoadSollabexElementResults(designResult);
                    LoadSollabexLightElementResults(designResult);
                }
            }
        }

        private void LoadConcreteClasses(ProjectPosition projectPosition)
        {
            // Left and right are looked up independently, so both must hold a non-null
            // deserialized class with an Id.
            projectPosition.ConcreteClassElementLeft = materialRepository.GetConcreteClass(projectPosition.ConcreteClassElementLeft.Id);
            projectPosition.ConcreteClassElementRight = materialRepository.GetConcreteClass(projectPosition.ConcreteClassElementRight.Id);
        }

        private void LoadFensanorElementResults(ElementResult designResult)
        {
            // Matching the element type implies the result is a FensanorElementResult. If a file
            // pairs them differently, the cast below throws InvalidCastException.
            if (designResult.DowelSystemElement.GetType() == typeof(Entities.FensanorElement))
            {
                FensanorElementResult specificElementResult = (FensanorElementResult)designResult;

                specificElementResult.Element = (Entities.FensanorElement)dowelSystemElementRepository.
                    GetFensanorElement(designResult.DowelSystemElement.Id);
            }
        }

        private void LoadFensanorDndElementResults(ElementResult designResult)
        {
            // Same pattern for the Dnd element: exact type test, cast of the result, then a
            // repository lookup by Id.
            if (designResult.DowelSystemElement.GetType() == typeof(Entities.FensanorDndElement))
            {
                FensanorDndElementResult specificElementResult = (FensanorDndElementResult)designResult;

                specificElementResult.Element = (Entities.FensanorDndElement)dowelSystemElementRepository.
                    GetFensanorDndElement(designResult.DowelSystemElement.Id);
            }
        }

        private void LoadEgcodubelElementResults(ElementResult designResult)
        {
            // Same pattern for the Egcodubel element.
            if (designResult.DowelSystemElement.GetType() == typeof(Entities.EgcodubelElement))
            {
                EgcodubelElementResult specificElementResult = (EgcodubelElementResult)designResult;

                specificElementResult.Element = (Entities.EgcodubelElement)dowelSystemElementRepository.
                    GetEgcodubelElement(designResult.DowelSystemElement.Id);
            }
        }

        private void LoadSollabexElementResults(ElementResult designResult)
        {
            // Same pattern for the Sollabex element; a SollabexLightElement does not match this
            // test, because the comparison is by exact type.
            if (designResult.DowelSystemElement.GetType() == typeof(Entities.SollabexElement))
            {
                SollabexElementResult specificElementResult = (SollabexElementResult)designResult;

                specificElementResult.Element = (Entities.SollabexElement)dowelSystemElementRepository.
                    GetSollabexElement(designResult.DowelSystemElement.Id);
            }
        }

        private void LoadSollabexLightElementResults(ElementResult designResult)
        {
            // Same pattern for the SollabexLight element.
            if (designResult.DowelSystemElement.GetType() == typeof(Entities.SollabexLightElement))
            {
                SollabexLightElementResult specificElementResult = (SollabexLightElementResult)designResult;

                specificElementResult.Element = (Entities.SollabexLightElement)dowelSystemElementRepository.
                    GetSollabexLightElement(designResult.DowelSystemElement.Id);
            }
        }

        /// <summary>
        /// Binder that resolves only project entity, geometry and framework collection types.
        /// </summary>
        private class ProjectTypesBinder : DefaultSerializationBinder
        {
            /// <summary>
            /// Called for each $type name in the JSON. The base class resolves the name to a Type,
            /// then the check runs; a rejection aborts the whole load with
            /// JsonSerializationException.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = base.BindToType(assemblyName, typeName);

                if (!IsPermittedType(type))
                {
                    throw new JsonSerializationException($"The type '{typeName}' is not permitted in a project file.");
                }

                return type;
            }

            /// <summary>
            /// Recursive check. Arrays are judged by their element type, generic types by both
            /// their definition and every type argument, and other types by a fixed list. For
            /// example, List&lt;ProjectPosition&gt; passes, but List&lt;Uri&gt; fails because Uri
            /// is neither a project type nor on the list.
            /// </summary>
            private static bool IsPermittedType(Type type)
            {
                if (type.IsArray)
                {
                    return IsPermittedType(type.GetElementType());
                }

                if (type.IsGenericType)
                {
                    Type definition = type.GetGenericTypeDefinition();
                    // Collection definitions must come from the assembly that defines List<> or
                    // ObservableCollection<>, and their namespace must start with
                    // "System.Collections". Nullable<> is allowed so that Point2d? passes through
                    // its Point2d argument.
                    bool permittedDefinition = IsProjectAssembly(definition) || definition == typeof(Nullable<>) ||
                        ((definition.Assembly == typeof(List<>).Assembly || definition.Assembly == typeof(ObservableCollection<>).Assembly) &&
                         definition.Namespace != null && definition.Namespace.StartsWith("System.Collections", StringComparison.Ordinal));

                    return permittedDefinition && type.GetGenericArguments().All(IsPermittedType);
                }

                return IsProjectAssembly(type) || type.IsPrimitive || type == typeof(string) || type == typeof(decimal) ||
                    type == typeof(DateTime) || type == typeof(Guid) || type == typeof(object);
            }

            private static bool IsProjectAssembly(Type type)
            {
                // Permitted assemblies are the one holding the project entities and the one
                // holding the geometry types.
                return type.Assembly == typeof(FensanorProject).Assembly || type.Assembly == typeof(Point2d).Assembly;
            }
        }

        /// <summary>
        /// Geometry contract resolver class.
        /// </summary>
        private class GeometryTypesContractResolver : DefaultContractResolver
        {
            /// <summary>
            /// Creates the contract.
            /// </summary>
            /// <param name="objectType">Type of the object.</param>
            protected override JsonContract CreateContract(Type objectType)
            {
                // Any type implementing IVector or IVector<> gets an array contract, so a vector
                // is written and read as a JSON array instead of an object with named properties.
                if (objectType.GetInterfaces().Any(i => i == typeof(IVector) ||
                    (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IVector<>))))
                {
                    return base.CreateArrayContract(objectType);
                }

                // results keyed by ElementPosition: written as key/value pairs, the keys as references to the result's positions
                if (objectType.IsGenericType && objectType.GetGenericTypeDefinition() == typeof(Dictionary<,>) &&
                    objectType.GetGenericArguments()[0] == typeof(ElementPosition))
                {
                    // A dictionary contract would have to write each key as a JSON property-name
                    // string, which cannot hold an object or a $ref.
                    return base.CreateArrayContract(objectType);
                }

                return base.CreateContract(objectType);
            }
        }

        /// <summary>
        /// Geometry type converter to serialize and deserialize point types.
        /// </summary>
        /// <seealso cref="Newtonsoft.Json.JsonConverter" />
        private class GeometryTypeConverter : JsonConverter
        {
            /// <summary>
            /// Determines whether this instance can convert the specified object type.
            /// </summary>
            /// <param name="objectType">Type of the object.</param>
            /// <returns>
            ///   <c>true</c> if this instance can convert the specified object type; otherwise, <c>false</c>.
            /// </returns>
            public override bool CanConvert(Type objectType)
            {
                // Point2d? also comes here, which is why ReadJson handles a null token.
                return objectType == typeof(Point2d) || objectType == typeof(Point2d?);
            }

            /// <summary>
            /// Writes the json.
            /// </summary>
            /// <param name="writer">The writer.</param>
            /// <param name="value">The value.</param>
            /// <param name="serializer">The serializer.</param>
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                // Writes a point as a two-property object, e.g. (1.5, -3.0) becomes
                // {"X":1.5,"Y":-3.0}. Each value goes through the serializer, so its number
                // settings apply.
                Point2d point = (Point2d)value;

                writer.WriteStartObject();
                writer.WritePropertyName(nameof(Point2d.X));
                serializer.Serialize(writer, point.X);
                writer.WritePropertyName(nameof(Point2d.Y));
                serializer.Serialize(writer, point.Y);
                writer.WriteEndObject();
            }

            /// <summary>
            /// Reads the json.
            /// </summary>
            /// <param name="reader">The reader.</param>
            /// <param name="objectType">Type of the object.</param>
            /// <param name="existingValue">The existing value.</param>
            /// <param name="serializer">The serializer.</param>
            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                // A JSON null for a Point2d? yields null; the reader is left on that null token.
                if (reader.TokenType == JsonToken.Null)
                {
                    return null;
                }

                double x = default(double), y = default(double);
                bool xFound = false, yFound = false;

                // The reader starts on StartObject, and each pass advances to the next property
                // name. The loop ends on the first token that is not a property name, normally
                // EndObject, which leaves the reader where Json.NET expects a converter to stop.
                while (reader.Read() && reader.TokenType == JsonToken.PropertyName)
                {
                    var currentProperty = (string)reader.Value;

                    // If the input ends after a property name, the next loop condition fails, and
                    // the missing-property check below then throws.
                    if (!reader.Read())
                    {
                        continue;
                    }

                    if (currentProperty == nameof(Point2d.X))
                    {
                        // Reads the current value token as a double. A repeated X property
                        // overwrites the earlier value, so the last one wins.
                        x = serializer.Deserialize<double>(reader);
                        xFound = true;
                        continue;
                    }

                    if (currentProperty == nameof(Point2d.Y))
                    {
                        y = serializer.Deserialize<double>(reader);
                        yFound = true;
                        continue;
                    }
                }

                // Both properties are required in any order: {"Y":2,"X":1} loads, while {"X":1}
                // throws InvalidDataException.
                if (!(xFound && yFound))
                {
                    throw new InvalidDataException($"A {nameof(Point2d)} must contain X and Y properties.");
                }

                // Returns a boxed Point2d even when objectType is Point2d?, and Json.NET assigns
                // it to the nullable member.
                return new Point2d(x, y);
            }
        }
    }
}
