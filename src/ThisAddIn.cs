/*
 * Keeps the Outlook Application handed to the constructor and publishes the factory and this
 * instance through Globals, where other code such as the tests reaches them.
 */
namespace FirstOutlookAddIn
{
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.Outlook.OutlookAddInBase
    {
        internal Microsoft.Office.Interop.Outlook.Application Application;

        /// <summary>
        /// 由Outlook加载插件时调用
        /// </summary>
        public ThisAddIn(Microsoft.Office.Tools.Outlook.Factory factory, Microsoft.Office.Interop.Outlook.Application application)
        {
            Globals.Factory = factory;
            this.Application = application;
            Globals.ThisAddIn = this;
        }
    }
}
