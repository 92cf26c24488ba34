using System.Collections.Generic;
using O = Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Outlook;

namespace FirstOutlookAddIn
{
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
    internal sealed partial class Globals
    {
        private static ThisAddIn _ThisAddIn;
        
        private static Microsoft.Office.Tools.Outlook.Factory _factory;
        
        private static ThisRibbonCollection _ThisRibbonCollection;
        
        private static ThisFormRegionCollection _ThisFormRegionCollection;
        
        private Globals()
        {
        }
        
        internal static ThisAddIn ThisAddIn
        {
            get
            {
                return global::FirstOutlookAddIn.Globals._ThisAddIn;
            }
            set
            {
                if ((global::FirstOutlookAddIn.Globals._ThisAddIn == null))
                {
                    global::FirstOutlookAddIn.Globals._ThisAddIn = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        internal static Microsoft.Office.Tools.Outlook.Factory Factory
        {
            get
            {
                return global::FirstOutlookAddIn.Globals._factory;
            }
            set
            {
                if ((global::FirstOutlookAddIn.Globals._factory == null))
                {
                    global::FirstOutlookAddIn.Globals._factory = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }

        internal static ThisRibbonCollection Ribbons
        {
            get
            {
                if ((global::FirstOutlookAddIn.Globals._ThisRibbonCollection == null))
                {
                    global::FirstOutlookAddIn.Globals._ThisRibbonCollection = new ThisRibbonCollection(((Microsoft.Office.Tools.Factory)(global::FirstOutlookAddIn.Globals._factory)).GetRibbonFactory());
                }
                return global::FirstOutlookAddIn.Globals._ThisRibbonCollection;
            }
        }
        
        internal static ThisFormRegionCollection FormRegions
        {
            get
            {
                if ((global::FirstOutlookAddIn.Globals._ThisFormRegionCollection == null))
                {
                    global::FirstOutlookAddIn.Globals._ThisFormRegionCollection = new ThisFormRegionCollection(ThisAddIn.GetFormRegions());
                }
                return global::FirstOutlookAddIn.Globals._ThisFormRegionCollection;
            }
        }
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed partial class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal ThisRibbonCollection(Microsoft.Office.Tools.Ribbon.RibbonFactory factory) : 
                base(factory)
        {
        }
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class ThisFormRegionCollection : FormRegionCollectionBase
    {
        public ThisFormRegionCollection(IList<IFormRegion> list) : 
                base(list)
        {
        }

        internal WindowFormRegionCollection this[O.Explorer explorer]
        {
            get
            {
                return ((WindowFormRegionCollection)(global::FirstOutlookAddIn.Globals.ThisAddIn.GetFormRegions(explorer, typeof(WindowFormRegionCollection))));
            }
        }
        
        internal WindowFormRegionCollection this[O.Inspector inspector]
        {
            get
            {
                return ((WindowFormRegionCollection)(global::FirstOutlookAddIn.Globals.ThisAddIn.GetFormRegions(inspector, typeof(WindowFormRegionCollection))));
            }
        }
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class WindowFormRegionCollection : FormRegionCollectionBase
    {
        public WindowFormRegionCollection(IList<IFormRegion> list) : 
                base(list)
        {
        }
    }
}
