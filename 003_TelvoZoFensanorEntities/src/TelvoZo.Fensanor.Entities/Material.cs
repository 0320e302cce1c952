/*
 * Holds one material's identifier, MaterialType, modulus of elasticity, name, ultimate tensile
 * strength and yield strength as plain fields behind get/set properties. Setters store whatever
 * they are given, with no range checks and no change notification, so a null name or negative
 * strengths are kept as is. The class is a partial data contract, so another declaration of it can
 * supply OnCreated.
 */
namespace TelvoZo.Fensanor.Entities
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class Material
    {
        private int id;

        private MaterialType materialType;

        private double modulusOfElasticity;

        private string name;

        private double ultimateTensileStrength;

        private double yieldStrength;

        /// <summary>
        /// Each new instance runs OnCreated once, after field initialisation, so any setup added
        /// through that hook starts from default values: zero id and strengths, a null name and
        /// default(MaterialType).
        /// </summary>
        public Material()
        {
            this.OnCreated();
        }

        partial void OnCreated();

        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public MaterialType MaterialType
        {
            get
            {
                return this.materialType;
            }
            set
            {
                this.materialType = value;
            }
        }

        public double ModulusOfElasticity
        {
            get
            {
                return this.modulusOfElasticity;
            }
            set
            {
                this.modulusOfElasticity = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public double UltimateTensileStrength
        {
            get
            {
                return this.ultimateTensileStrength;
            }
            set
            {
                this.ultimateTensileStrength = value;
            }
        }

        public double YieldStrength
        {
            get
            {
                return this.yieldStrength;
            }
            set
            {
                this.yieldStrength = value;
            }
        }
    }
}
