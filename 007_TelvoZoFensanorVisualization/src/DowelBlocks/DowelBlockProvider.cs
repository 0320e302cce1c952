/*
 * Assembles the 3D block data for one dowel element. It keeps the element, its install side, the
 * country and the bar spacing, derives a cap stirrup type from them, and asks one shared importer
 * for the block name, the part blocks and the main block. These are wrapped into a
 * BlockReferenceFactory. Country and BarSpacing are read when the cap type is chosen, so they
 * should be set before CreateBlockEntry; until then they are null and 0.
 */
using devDept.Eyeshot;
using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;
using BlockReferences;

namespace DowelBlocks
{
    /// <summary>
    /// Liefert die Blockdaten der Dübelelemente.
    /// </summary>
    internal class DowelBlockProvider
    {
        /// <summary>
        /// A single importer is created on the first GetImporter call and then reused by every
        /// provider instance.
        /// </summary>
        private static DowelElementDrawingImporter _drawingImporter;
        public static DowelElementDrawingImporter GetImporter()
        {
            if (_drawingImporter == null)
                _drawingImporter = new DowelElementDrawingImporter();
            return _drawingImporter;
        }

        /// <summary>
        /// Compared against the Fensanor element's MinSlabThicknessOmitCapReinf; at its default of
        /// 0, any positive minimum leads to a Normal cap for plate installs without a side arm.
        /// </summary>
        double _barSpacing;
        public double BarSpacing
        {
            get { return _barSpacing; }
            set { _barSpacing = value; }
        }

        /// <summary>
        /// When null, the Swiss check is skipped and the Fensanor element falls through to the
        /// spacing rule.
        /// </summary>
        Country _country;
        public Country Country
        {
            get { return _country; }
            set { _country = value; }
        }

        DowelSystemElement _dowelElement;
        public DowelSystemElement DowelElement
        {
            get { return _dowelElement; }
            set { _dowelElement = value; }
        }

        ElemSideInstallType _installType;
        public ElemSideInstallType InstallType
        {
            get { return _installType; }
            set { _installType = value; }
        }

        /// <summary>
        /// Konstruktor für die Blockdaten der Dübelelemente
        /// </summary>
        public DowelBlockProvider(DowelSystemElement dowelElement, ElemSideInstallType elemSideInstallType)
        {
            this.DowelElement = dowelElement;

            // Befestigungsseite in der Schalung
            this.InstallType = elemSideInstallType;
        }

        /// <summary>
        /// Übergabe der benötigten 3D Komponenten
        /// </summary>
        /// <param name="elemSide"></param>
        /// <param name="sideArm"></param>
        /// <param name="capOmittingNeeded"></param>
        /// <returns></returns>
        public BlockReferenceFactory CreateBlockEntry(ElementSide elemSide, bool sideArm, bool capOmittingNeeded = false)
        {
            DowelSystemElement dowelElement = this.DowelElement;
            // Setting capOmittingNeeded forces None and skips the cap decision entirely; the same
            // cap type then keys the name, part and main block lookups.
            CapStirrupType capStirrupType = capOmittingNeeded ?
                       TelvoZo.Fensanor.Visualization.Geometry.CapStirrupType.None :
                       GetCapProtectionType(elemSide, sideArm, this.InstallType);
           
            // Blockname des 3D Elementes (mit einzelnen Komponenten)
            string blockName = GetImporter().GetBlockName(dowelElement, elemSide, capStirrupType);

            // Modelldaten der 3D Modellteile eines Dübelelement lesen
            var modelBlocks = GetImporter().GetModelBlocks(dowelElement, elemSide, capStirrupType);

            // Modell des Hauptteils eines Dübelelementes lesen
            var mainBlock = GetImporter().GetMainBlock(dowelElement, elemSide, capStirrupType);

            // The main block is appended after the parts, so it is the last entry handed to the
            // factory.
            modelBlocks.Add(mainBlock);

            return new BlockReferenceFactory(blockName, modelBlocks);
        }

        /// <summary>
        /// Bestimmt die Art der Abdeckung des Stegreifen.
        /// </summary>
        /// <param name="elemSide"></param>
        /// <param name="sideArm"></param>
        /// <param name="elemSideType"></param>
        /// <returns></returns>
        private CapStirrupType GetCapProtectionType(ElementSide elemSide, bool sideArm, ElemSideInstallType elemSideType)
        {
            // Wall end and wall face installs never get a cap, whatever the element type or
            // country.
            if (elemSideType == ElemSideInstallType.EndOfWall || elemSideType == ElemSideInstallType.FaceOfWall)
            {
                return CapStirrupType.None;
            }

            // Every path in this branch returns, so the Sollabex check below never sees a Fensanor
            // element.
            if (DowelElement is FensanorElement)
            {
                // Schweizer Ausführung
                if (Country != null && Country.IsoCountryCode == "CH")
                {
                    return CapStirrupType.Swiss;
                }

                FensanorElement fensanorElement = DowelElement as FensanorElement;

                // The comparison is strict: with a minimum of 200, a spacing of 180 gives Normal,
                // while a spacing of 200 gives None.
                if (elemSideType == ElemSideInstallType.Plate
                    && BarSpacing < fensanorElement.MinSlabThicknessOmitCapReinf
                    && !sideArm)
                {
                    return CapStirrupType.Normal;
                }
                return CapStirrupType.None;
            }

            if (elemSideType == ElemSideInstallType.Plate
                && DowelElement is SollabexElement
                && !sideArm)
            {
                var sollabexElement = DowelElement as SollabexElement;

                // Tritt caps apply only on the right side; other application types, and the left
                // side, fall through to None.
                if (elemSide == ElementSide.Right)
                {
                    var applicationType = sollabexElement.ApplicationType;

                    // O Sollabex oberer Tritt
                    if (applicationType == SollabexApplicationType.InSituConcrete)
                    {
                        return CapStirrupType.TrittO;
                    }

                    // F Sollabex unterer Tritt
                    if (applicationType == SollabexApplicationType.PreCastElement)
                    {
                        return CapStirrupType.TrittF;
                    }
                }
            }
            return CapStirrupType.None;
        }
    }

}
