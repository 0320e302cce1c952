using System.Collections.Generic;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Visualization.Geometry
{
    public partial class DowelElementDrawingImporter
    {
        private partial class PlainElement
        {
            public PlainElement(int id, ElementSide side, string name, string type)
            {
                Ids = new HashSet<int> { id };
                Side = side;
                Name = name;
                Type = type;
            }
        }

        private partial class SleeveElement
        {
            public SleeveElement(int id, ElementSide side, string name, string type, string refType)
                : base(id, side, name, type)
            {
                FileNames = new HashSet<string> { refType };
            }
        }

        private partial class StandinElement
        {
            public StandinElement(object dowelSystemElement, ElementSide side, int id)
                : base(id, side, null, ((DowelSystemElement)dowelSystemElement).SystemName)
            {
                this.dowelSystemElement = dowelSystemElement;
                this.dubelIdentification = id;
            }
        }
    }
}
