// Part of the stand-in for DevExpress XtraReports v17.1 (report engine): the XPO page selector a layout declares.
using System.ComponentModel;

namespace DevExpress.Xpo
{
    public class XPPageSelector : Component
    {
        public XPPageSelector(IContainer container)
        {
            container?.Add(this);
        }
    }
}
