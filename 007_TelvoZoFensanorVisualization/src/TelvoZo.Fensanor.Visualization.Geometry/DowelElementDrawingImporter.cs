using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using DowelStirrupGeometry;
using TelvoZo.Fensanor.Entities;
using ThemeHost;
using Theming;

namespace TelvoZo.Fensanor.Visualization.Geometry
{
    public partial class DowelElementDrawingImporter
    {
        /// <summary>
        /// Maps a catalogue Type value to its drawing elements. Plain lookups compare file names
        /// only, so a file listed again under the same type adds its id to the existing element and
        /// keeps that element's side. Cap stirrup elements are kept apart per side.
        /// </summary>
        private readonly Dictionary<string, LinkedList<DrawingElementBase>> _blocks;
        /// <summary>
        /// The parsed catalogue, read once in the constructor and used only by ReadXmlFile.
        /// </summary>
        private readonly XDocument _modelXDoc;

        public DowelElementDrawingImporter()
        {
            _blocks = new Dictionary<string, LinkedList<DrawingElementBase>>();

            // The catalogue is an embedded resource, and the stream is disposed as soon as
            // XDocument.Load has parsed it.
            using (var stream = Assembly.GetExecutingAssembly()
                .GetManifestResourceStream("TelvoZo.Fensanor.Visualization.models.xml"))
                _modelXDoc = XDocument.Load(stream);

            // Indexing happens here, so lookups work right after construction, but no STEP model
            // has been read yet.
            ReadXmlFile();
        }

        /// <summary>
        /// Concatenates, for each matching container, its ToString text followed by "_CS_" and the
        /// cap stirrup name. Example: containers a_[3.] and b_[3.] with Normal give
        /// "a_[3.]_CS_Normalb_[3.]_CS_Normal". GetModelBlocks calls this with the same arguments,
        /// so the generated stirrup name matches the reference made in GetMainBlock.
        /// </summary>
        public string GetBlockName(DowelSystemElement dowelSystemElement, ElementSide side,
            CapStirrupType capStirrup = CapStirrupType.Normal)
        {
            var blockName = "";
            foreach (var container in KnownContainers(dowelSystemElement, side))
                blockName = blockName + container.ToString() + "_CS_" + capStirrup.ToString();
            return blockName;
        }

        /// <summary>
        /// Returns a block holding only references to model blocks by name, so the caller also
        /// needs the definitions from GetModelBlocks called with the same arguments. The names line
        /// up: each container's ToString for the models, the cap element's ToString for Swiss, and
        /// the block name plus CAP_STIRRUP_NORMAL for the other cap types.
        /// </summary>
        public Block GetMainBlock(DowelSystemElement dowelSystemElement, ElementSide side,
            CapStirrupType capStirrup = CapStirrupType.Normal)
        {
            // KnownContainers is a lazy iterator, and it is enumerated again inside GetBlockName
            // and CreateMainBlockWith, so the lookup runs once per enumeration.
            var models = KnownContainers(dowelSystemElement, side);
            var blockName = GetBlockName(dowelSystemElement, side, capStirrup);
            var mainBlock = CreateMainBlockWith(blockName, models);

            if (models is StandinElement)
                return mainBlock;
            if (mainBlock is null)
                return mainBlock;

            // None adds nothing. Swiss references a catalogued cap stirrup model if one matches.
            // Every other value references the stirrup block that GetModelBlocks generates.
            switch (capStirrup)
            {
                case CapStirrupType.None:
                    break;
                case CapStirrupType.Swiss:
                    var cap = CreateCapReference(dowelSystemElement, "CapStirrup", side);
                    // Without a matching cap entry the main block is returned without a cap.
                    if (cap != null)
                        mainBlock.Entities.Add(new BlockReference(Point3D.Origin,
                                cap.ToString(),
                                0)
                            {
                                ColorMethod = colorMethodType.byEntity,
                                Color = ((IThemePalette)ThemeBootstrap.ColorTableInstance).GetColor(),
                                LineTypeMethod = colorMethodType.byParent,
                                LineWeightMethod = colorMethodType.byParent
                            }
                        );
                    break;
                default:
                    // The cap reference takes its own colour from the theme palette, while its
                    // line type and weight follow the parent.
                    mainBlock.Entities.Add(new BlockReference(Point3D.Origin,
                            blockName + "CAP_STIRRUP_NORMAL",
                            0)
                        {
                            ColorMethod = colorMethodType.byEntity,
                            Color = ((IThemePalette)ThemeBootstrap.ColorTableInstance).GetColor(),
                            LineTypeMethod = colorMethodType.byParent,
                            LineWeightMethod = colorMethodType.byParent
                        }
                    );
                    break;
            }

            return mainBlock;
        }

        /// <summary>
        /// Each model becomes a reference at the origin with no rotation, named by the element's
        /// ToString. Load gives the root block that same name, so these references resolve only
        /// once the root blocks from GetModelBlocks are in the drawing's block collection.
        /// </summary>
        private Block CreateMainBlockWith(string name, IEnumerable<PlainElement> blocks)
        {
            var mainBlock = new Block(name);
            foreach (var block in blocks)
            {
                // The colour comes from the main block's reference, so one colour setting tints
                // the whole model.
                var blockReference = new BlockReference(Point3D.Origin, block.ToString(), 0)
                {
                    ColorMethod = colorMethodType.byParent
                };
                mainBlock.Entities.Add(blockReference);
            }

            return mainBlock;
        }

        /// <summary>
        /// Collects the block definitions the main block refers to: for every container, its nested
        /// STEP blocks and its root block, plus the cap stirrup blocks. Any container not yet
        /// loaded is read from its STEP resource during this call.
        /// </summary>
        public BlockKeyedCollection GetModelBlocks(DowelSystemElement dowelSystemElement, ElementSide side,
            CapStirrupType capStirrup = CapStirrupType.Normal)
        {
            // get all the relevant elements
            var models = KnownContainers(dowelSystemElement, side);
            var blocks = CreateBlockCollectionWith(models);

            if (models is StandinElement)
                return blocks;
            if (blocks is null)
                return blocks;

            switch (capStirrup)
            {
                case CapStirrupType.None:
                    break;
                case CapStirrupType.Swiss:
                    // The cap lookup compares the catalogue RefType with the element's left-side
                    // type string, whichever side is drawn.
                    var cap = CreateCapReference(dowelSystemElement, "CapStirrup", side);
                    if (cap != null)
                    {
                        // Nested blocks go in through AddOrReplace, so equal names coming from
                        // several models do not collide; the cap's root block is then added under
                        // its own ToString name.
                        foreach (var block in cap.BuildBlocks())
                            blocks.AddOrReplace(block);
                        blocks.Add(cap.GetClonedBlock());
                    }
                    break;
                default:
                    // The name is built from GetBlockName with the same arguments as in
                    // GetMainBlock's default branch, so the reference there finds this block.
                    var stirrupBlock = new Block(GetBlockName(dowelSystemElement, side, capStirrup) + "CAP_STIRRUP_NORMAL");
                    // This stirrup geometry comes from DowelEntityBuilder and is not read from a
                    // STEP resource.
                    var stirrup = DowelEntityBuilder.CreateEntities(dowelSystemElement, side, capStirrup);
                    foreach (var entity in stirrup)
                    {
                        // The entities take colour, line type and weight from the block reference,
                        // which in GetMainBlock carries the theme colour.
                        entity.ColorMethod = colorMethodType.byParent;
                        entity.LineTypeMethod = colorMethodType.byParent;
                        entity.LineWeightMethod = colorMethodType.byParent;
                    }

                    stirrupBlock.Entities.AddRange(stirrup);
                    blocks.Add(stirrupBlock);
                    break;
            }

            return blocks;
        }

        /// <summary>
        /// Flattens the nested blocks and the root block of every container into one collection.
        /// BuildBlocks and GetClonedBlock load a container on first use and hand out clones of its
        /// cached blocks.
        /// </summary>
        private BlockKeyedCollection CreateBlockCollectionWith(IEnumerable<PlainElement> blocksSelection)
        {
            var blocks = new BlockKeyedCollection();
            foreach (var container in blocksSelection)
            {
                foreach (var block in container.BuildBlocks())
                    blocks.AddOrReplace(block);
                blocks.Add(container.GetClonedBlock());
            }

            return blocks;
        }

        #region loading model

        /// <summary>
        /// Reads three kinds of catalogue entries. DowelElementSet entries name a left and a right
        /// file. DowelElementSingle entries list File children and take their side from the type.
        /// DowelElementSupplement entries are kept only when their type is CapStirrup, and they are
        /// registered on both sides as SleeveElements. Entries with a negative ID are skipped in
        /// all three.
        /// </summary>
        private void ReadXmlFile()
        {
            var startStirrupElement = _modelXDoc.Descendants("DowelElementSet");
            var subElements = _modelXDoc.Descendants("DowelElementSingle");
            var supplementaryElements = _modelXDoc.Descendants("DowelElementSupplement");

            foreach (var startStirrup in startStirrupElement)
            {
                // The explicit int conversion throws when ID is missing or is not an integer.
                var id = (int)startStirrup.Element("ID");
                if (id < 0)
                    continue;
                var type = (string)startStirrup.Element("Type");

                var leftFile = startStirrup.Element("LeftFile");
                var rightFile = startStirrup.Element("RightFile");

                // A file element with children lists several models for this side; otherwise its
                // text is a single file name.
                if (leftFile.HasElements)
                    AddModelBlock(id, type, leftFile.Elements().Select(e => (string)e), ElementSide.Left);
                else
                    AddModelBlock(id, type, (string)leftFile, ElementSide.Left);

                if (rightFile.HasElements)
                    AddModelBlock(id, type, rightFile.Elements().Select(e => (string)e), ElementSide.Right);
                else
                    AddModelBlock(id, type, (string)rightFile, ElementSide.Right);
            }

            foreach (var subElement in subElements)
            {
                var id = (int)subElement.Element("ID");
                if (id < 0)
                    continue;
                var type = (string)subElement.Element("Type");

                ElementSide side;
                // Single entries of type Egcodubel go to the left side and all other types to the
                // right. For Egcodubel elements KnownContainers looks up a Cantor pair value, so
                // these IDs are compared with that pair value.
                if (type == "Egcodubel")
                    side = ElementSide.Left;
                else
                    side = ElementSide.Right;

                AddModelBlock(id, type, subElement.Elements("File").Select(e => (string)e), side);
            }

            foreach (var supplementaryElement in supplementaryElements)
            {
                var id = (int)supplementaryElement.Element("ID");
                if (id < 0)
                    continue;
                var type = (string)supplementaryElement.Element("Type");
                // RefType names the system type the cap belongs to; CreateCapReference compares it
                // with the left-side result of GetSystemTypeString.
                var refType = (string)supplementaryElement.Element("RefType");
                if (type != "CapStirrup")
                    continue;

                // The same file is registered once per side, because sleeve lookups compare the
                // side as well as the name.
                AddModelBlock(id, type, refType, (string)supplementaryElement.Element("File"), ElementSide.Left);
                AddModelBlock(id, type, refType, (string)supplementaryElement.Element("File"), ElementSide.Right);
            }
        }

        /// <summary>
        /// Reads every catalogued STEP model in advance. Load returns at once for elements that are
        /// already loaded.
        /// </summary>
        public void LoadAllContainers()
        {
            foreach (var kvp in _blocks)
            foreach (var blockContainer in kvp.Value)
                blockContainer.Load();
        }

        /// <summary>
        /// True while any catalogued element is unloaded. An element whose STEP read failed stays
        /// unloaded, so this can still be true after LoadAllContainers.
        /// </summary>
        public bool HasUnloadedContainers()
        {
            foreach (var kvp in _blocks)
                if (kvp.Value.Where(c => !c.IsLoaded).Any())
                    return true;
            return false;
        }

        /// <summary>
        /// Adds the id to an element with the same file name in this type's list, or appends a new
        /// PlainElement. The comparison uses the name only.
        /// </summary>
        private void AddModelBlock(int dowelSystemId, string dowelSystemType, string blockName, ElementSide side)
        {
            if (!_blocks.ContainsKey(dowelSystemType))
                _blocks[dowelSystemType] = new LinkedList<DrawingElementBase>();

            var container = _blocks[dowelSystemType].Where(
                c => string.Equals(c?.Name, blockName)).FirstOrDefault();

            if (container != null)
                container.Ids.Add(dowelSystemId);
            else
                _blocks[dowelSystemType].AddLast(new PlainElement(dowelSystemId, side, blockName, dowelSystemType));
        }

        /// <summary>
        /// Works like the single-name overload for each name in turn, so an entry listing n
        /// distinct files adds up to n elements that share the id.
        /// </summary>
        private void AddModelBlock(int dowelSystemId, string dowelSystemType, IEnumerable<string> blockNames, ElementSide side)
        {
            if (!_blocks.ContainsKey(dowelSystemType))
                _blocks[dowelSystemType] = new LinkedList<DrawingElementBase>();

            foreach (var blockName in blockNames)
            {
                var container = _blocks[dowelSystemType].Where(
                    c => string.Equals(c?.Name, blockName)).FirstOrDefault();

                if (container != null)
                    container.Ids.Add(dowelSystemId);
                else
                    _blocks[dowelSystemType].AddLast(new PlainElement(dowelSystemId, side, blockName, dowelSystemType));
            }
        }

        /// <summary>
        /// Cap stirrup overload: finds the element with the same file and side, adds the id to it
        /// and adds the RefType to its FileNames, or else appends a new SleeveElement. Example: two
        /// CapStirrup entries with the same file, ids 4 and 7, and RefTypes Fensanor and SollaBex
        /// give one element per side with Ids {4, 7} and FileNames {Fensanor, SollaBex}.
        /// </summary>
        private void AddModelBlock(int dowelSystemId, string dowelSystemType, string blockRefType, string blockName, ElementSide side)
        {
            if (!_blocks.ContainsKey(dowelSystemType))
                _blocks[dowelSystemType] = new LinkedList<DrawingElementBase>();

            // The cast relies on this type's list holding only SleeveElements, which is the case
            // while no set or single entry uses the type CapStirrup.
            var container = (SleeveElement)_blocks[dowelSystemType].Where(
                c => string.Equals(c?.Name, blockName) && c?.Side == side).FirstOrDefault();

            if (container != null)
            {
                container.Ids.Add(dowelSystemId);
                container.FileNames.Add(blockRefType);
            }
            else
                _blocks[dowelSystemType].AddLast(new SleeveElement(dowelSystemId, side, blockName, dowelSystemType, blockRefType));
        }

        #endregion

        #region supplementary + helper

        /// <summary>
        /// Cantor pairing maps two non-negative integers to one as (x+y)(x+y+1)/2 + y. Example:
        /// x=5, y=1 gives 6·7/2 + 1 = 22.
        /// </summary>
        private int CalculateCantorsPairFunction(int x, int y)
        {
            var a = (double)x;
            var b = (double)y;
            return (int)((a + b) / 2 * (a + b + 1) + b);
        }

        /// <summary>
        /// Reverses the pairing. w is the diagonal index floor((sqrt(8z+1)-1)/2), t is the
        /// triangular number w(w+1)/2, y = z - t and x = w - y. Example: z=22 gives w = floor(6.15)
        /// = 6, t = 21, y = 1, x = 5.
        /// </summary>
        private Tuple<int, int> InvertCantorsPairFunction(int z)
        {
            var value = (double)z;
            var w = Math.Floor((Math.Sqrt(8 * value + 1) - 1) / 2);
            var t = (Math.Pow(w, 2) + w) / 2;
            var y = (int)(value - t);
            return new Tuple<int, int>((int)(w - y), y);
        }

        /// <summary>
        /// Yields the catalogued elements under the element's type string whose side matches and
        /// whose Ids contain the lookup id, passing an empty name. When none match, it yields a
        /// single StandinElement built from the element, the side and the id instead.
        /// </summary>
        private IEnumerable<PlainElement> KnownContainers(DowelSystemElement dowelSystemElement, ElementSide side)
        {
            var systemType = GetSystemTypeString(dowelSystemElement, side);
            var id = dowelSystemElement.Id;

            // For Egcodubel elements the id is a Cantor pair. On the left side it pairs DubelId
            // with 0 when lateral movement is allowed and with 1 otherwise; on the right side it
            // pairs DubelId with the sleeve's id. Example: DubelId 5 without lateral movement
            // gives 22 on the left.
            if (dowelSystemElement is EgcodubelElement element)
            {
                if (side == ElementSide.Left)
                    id = CalculateCantorsPairFunction(element.DubelId, element.AllowsLateralMovement ? 0 : 1);
                else
                    id = CalculateCantorsPairFunction(element.DubelId, element.Sleeve.Id);
            }

            var found = false;
            if (_blocks.ContainsKey(systemType))
                foreach (var container in _blocks[systemType].Where(c => c.MatchesKey(id, "", side)))
                {
                    found = true;
                    yield return (PlainElement)container;
                }

            if (!found)
                yield return new StandinElement(dowelSystemElement, side, id);
        }

        /// <summary>
        /// Returns the first element under the given key whose side matches, whose Ids include the
        /// element's Id and, for sleeve elements, whose FileNames include the element's left-side
        /// type string. Returns null when the key is absent or nothing matches.
        /// </summary>
        private DrawingElementBase CreateCapReference(DowelSystemElement dowelSystemElement, string name, ElementSide side)
        {
            var id = dowelSystemElement.Id;
            if (!_blocks.ContainsKey(name))
                return null;

            // find the cap reference type it references
            return _blocks[name]
                .Where(c => c.MatchesKey(id, GetSystemTypeString(dowelSystemElement, ElementSide.Left), side))
                .FirstOrDefault();
        }

        /// <summary>
        ///     FensanorLight, Fensanor, Egcodubel, SollabexLight, Sollabex
        /// </summary>
        private string GetSystemTypeString(DowelSystemElement dowelSystemElement, ElementSide side = ElementSide.Left)
        {
            // The returned strings are the keys of _blocks, so they must equal the catalogue's
            // Type values. The right side of an Egcodubel uses a separate sleeve key, and any
            // other element type gets null.
            if (dowelSystemElement is FensanorElement)
                return "Fensanor";
            if (dowelSystemElement is FensanorDndElement)
                return "FensanorDND";
            if (dowelSystemElement is EgcodubelElement)
                return side == ElementSide.Left ? "Egcodubel" : "EgcodubelSleeve";
            if (dowelSystemElement is SollabexElement)
                return "SollaBex";
            if (dowelSystemElement is SollabexLightElement)
                return "SollabexLight";
            return null;
        }

        #endregion

        #region internal implementation

        /// <summary>
        ///     contains metadata of the model and loads it from .step into memory lazily on first use
        /// </summary>
        private abstract class DrawingElementBase
        {
            /// <summary>
            /// The root block built by Load, held as object and cast back to Block in
            /// GetClonedBlock.
            /// </summary>
            protected object block;

            /// <summary>
            /// The nested blocks read from the STEP file, with the file name appended to their
            /// names.
            /// </summary>
            public BlockKeyedCollection Blocks { get; protected set; }

            public string Name { get; protected set; }

            public bool IsLoaded { get; protected set; }

            public ElementSide Side { get; protected set; }

            public string Type { get; protected set; }

            /// <summary>
            /// The catalogue ids that share this model file; MatchesKey and ToString use them.
            /// </summary>
            public HashSet<int> Ids { get; protected set; }

            public abstract bool MatchesKey(int id, string name, ElementSide side);

            /// <summary>
            /// Two elements count as equal when they have the same file name and side; Equals
            /// relies on this, while GetHashCode keeps the reference-based hash.
            /// </summary>
            public bool MatchesElement(PlainElement other)
            {
                return string.Equals(Name, other.Name) && Side == other.Side;
            }

            public override bool Equals(object obj)
            {
                return obj is PlainElement && MatchesElement((PlainElement)obj);
            }

            /// <summary>
            /// Loads on first use, then returns a new collection of clones of the nested blocks and
            /// leaves the cached set for later calls.
            /// </summary>
            public BlockKeyedCollection BuildBlocks()
            {
                if (!IsLoaded)
                    Load();
                var blocks = new BlockKeyedCollection();
                foreach (var loadedBlock in Blocks)
                    blocks.Add(CloneBlock(loadedBlock));
                return blocks;
            }

            public override int GetHashCode() => base.GetHashCode();

            /// <summary>
            /// Returns a clone of the root block, whose name is ToString, the name that main blocks
            /// reference.
            /// </summary>
            public Block GetClonedBlock()
            {
                if (!IsLoaded)
                    Load();

                return CloneBlock((Block)block);
            }

            private Block CloneBlock(Block block) => block.Clone() as Block;

            /// <summary>
            /// Reads the resource whose name is the fixed prefix plus Name, renames its blocks
            /// through LoadBlocksFromStep, and turns the root entities for the right side. If the
            /// reader reports no result, it writes a console message and stays unloaded, so a later
            /// call tries again. A FileNotFoundException also leaves it unloaded.
            /// </summary>
            public virtual void Load()
            {
                if (IsLoaded)
                    return;
                var assembly = Assembly.GetExecutingAssembly();
                try
                {
                    using (System.IO.Stream stepInputStream = assembly.GetManifestResourceStream("TelvoZo.Fensanor.Visualization.Geometry.Models." + Name))
                    {
                        var blockLoader = new ReadSTEP(stepInputStream);

                        blockLoader.DoWork();
                        if (blockLoader.Result)
                        {
                            Blocks = LoadBlocksFromStep(blockLoader, Name, out var loadedBlock);
                            block = loadedBlock;
                            // Transforming the root entities, including their references to nested
                            // blocks, turns the whole model while the nested block definitions
                            // stay as read.
                            foreach (var entity in loadedBlock.Entities)
                                entity.TransformBy(FlipAlongTransformation(Side));
                            IsLoaded = true;
                        }
                        else
                            Console.WriteLine(Name + " missing file");
                    }
                }
                catch (FileNotFoundException)
                {
                    IsLoaded = false;
                }
            }

            /// <summary>
            /// The right side gets a half turn about Z, which maps (x, y, z) to (-x, -y, z); for
            /// example (10, 2, 0) becomes (-10, -2, 0). The left side gets a zero-angle rotation,
            /// which leaves points unchanged, and the zero translation at the start changes
            /// nothing.
            /// </summary>
            protected Transformation FlipAlongTransformation(ElementSide side)
            {
                Transformation trans = new Translation(0, 0, 0);
                if (side == ElementSide.Right)
                    trans = trans * new Rotation(Math.PI, Vector3D.AxisZ);
                else
                    trans = trans * new Rotation(0, Vector3D.AxisX);
                return trans;
            }

            /// <summary>
            /// Gives the file name without extension followed by the ids in brackets, each id
            /// followed by a dot. Example: Name a.stp with ids 3 and 8 gives a_[3.8.] or a_[8.3.],
            /// depending on the HashSet's enumeration order. The root block is named with this
            /// text, so it has to be the same when loading and when referencing.
            /// </summary>
            public override string ToString()
            {
                string hashString = "";
                foreach (var hash in Ids)
                    hashString = hashString + hash.ToString() + ".";

                return Path.GetFileNameWithoutExtension(Name) + "_[" + hashString + "]";
            }

            /// <summary>
            /// Appends "_[file name]" to every block name and to every reference to a block, so
            /// blocks with the same internal names in different STEP files stay apart; for example
            /// a block Bolt read from a.stp becomes Bolt_[a.stp]. The root block receives the
            /// loader's top-level entities, plus a reference to each block that no other block
            /// refers to.
            /// </summary>
            protected BlockKeyedCollection LoadBlocksFromStep(ReadSTEP blockLoader, string name, out Block rootBlock)
            {
                var nameSuffix = "_[" + name + "]";

                // Top-level references are renamed in the same way, so they point at the renamed
                // blocks.
                var loadedEntities = blockLoader.Entities;
                foreach (var entity in loadedEntities)
                {
                    entity.ColorMethod = colorMethodType.byParent;
                    var topReference = entity as BlockReference;
                    if (topReference != null)
                        topReference.BlockName = topReference.BlockName + nameSuffix;
                }

                var blockCollection = new BlockKeyedCollection();
                var usedFiles = new HashSet<string>();
                var blockNames = new LinkedList<string>();
                foreach (Block b in blockLoader.Blocks)
                {
                    foreach (var entity in b.Entities)
                    {
                        entity.ColorMethod = colorMethodType.byParent;
                        var blockReference = entity as BlockReference;
                        if (blockReference == null)
                            continue;
                        var blockReferenceBlockName = blockReference.BlockName + nameSuffix;
                        // usedFiles collects the blocks referenced from inside other blocks; those
                        // blocks are not referenced again from the root.
                        usedFiles.Add(blockReferenceBlockName);
                        blockReference.BlockName = blockReferenceBlockName;
                    }

                    b.Name = b.Name + nameSuffix;
                    blockNames.AddLast(b.Name);
                    blockCollection.Add(b);
                }

                // The root block is named by ToString so that main blocks can reference it, and
                // SetRootBlock is given the same name.
                rootBlock = new Block(ToString());
                rootBlock.Entities.AddRange(blockLoader.Entities);
                blockCollection.SetRootBlock(ToString());

                foreach (var blockName in blockNames.Where(n => !usedFiles.Contains(n)))
                {
                    var blockRef = new BlockReference(blockName)
                    {
                        ColorMethod = colorMethodType.byParent,
                        LineTypeMethod = colorMethodType.byParent,
                        LineWeightMethod = colorMethodType.byParent
                    };
                    rootBlock.Entities.Add(blockRef);
                }

                return blockCollection;
            }
        }

        /// <summary>
        /// Workaround for missing dubelsleeve as model import while maintaining block structure
        /// </summary>
        [DebuggerDisplay("{ToString()}, Side: {Side}")]
        private partial class StandinElement : PlainElement
        {
            /// <summary>
            /// Kept as object and cast to DowelSystemElement in ToString.
            /// </summary>
            readonly object dowelSystemElement;
            /// <summary>
            /// The id shown in ToString.
            /// </summary>
            readonly int dubelIdentification;

            public bool IsHidden => false;

            /// <summary>
            /// Builds a 12-sided cylinder whose radius is half of the sleeve diameter y and whose
            /// height is the sleeve length r, both read for this element and side. Blocks is set to
            /// an empty collection and IsLoaded is not set, so BuildBlocks and GetClonedBlock call
            /// this method again on each use.
            /// </summary>
            public override void Load()
            {
                Blocks = new BlockKeyedCollection();
                var standinBlock = new Block(ToString());

                var y = ElementDimensions.ElementDimensionReader.DiameterSleeve(dowelSystemElement, Side);
                var r = ElementDimensions.ElementDimensionReader.LengthSleeve(dowelSystemElement, Side);
                Mesh cylinder = (Mesh)Mesh.CreateCylinder(y / 2, r, 12);
                // A quarter turn about Y carries the Z axis onto X. For example, with a length of
                // 100 the left-side cylinder is then moved 50 along -X.
                cylinder.Rotate(Math.PI / 2, Vector3D.AxisY);
                if (Side == ElementSide.Left)
                    cylinder.Translate(Vector3D.AxisX * -r / 2);

                standinBlock.Entities.Add(cylinder);
                block = standinBlock;
            }

            public override string ToString() => "STANDIN[" + ((DowelSystemElement)dowelSystemElement).SystemName + " " + ((DowelSystemElement)dowelSystemElement).Name + "]_[" + dubelIdentification + "] " + Side.ToString();
        }

        [DebuggerDisplay("{ToString()}, Side: {Side}")]
        private partial class PlainElement : DrawingElementBase
        {
            /// <summary>
            /// Plain elements ignore the name argument and match on side and id only.
            /// </summary>
            public override bool MatchesKey(int id, string name, ElementSide side)
            {
                return MatchesSideAndId(id, side);
            }

            public bool MatchesSideAndId(int id, ElementSide side)
            {
                return side == Side && Ids.Contains(id);
            }
        }

        [DebuggerDisplay("{ToString()}, Side: {Side}")]
        private partial class SleeveElement : PlainElement
        {
            /// <summary>
            /// The RefType values collected from the catalogue, compared with the name argument in
            /// MatchesKey.
            /// </summary>
            public HashSet<string> FileNames { get; private set; }

            public override bool MatchesKey(int id, string name, ElementSide side)
            {
                return side == Side && Ids.Contains(id) && FileNames.Contains(name);
            }

            /// <summary>
            /// Puts the type in front and the side at the end, so the left and right cap blocks of
            /// the same file get different names; for example type CapStirrup, file cap.stp and id
            /// 4 on the left give "CapStirrupcap_[4.]Left".
            /// </summary>
            public override string ToString() => Type + base.ToString() + Side;
        }

        #endregion
    }
}
