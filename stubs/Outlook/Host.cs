// Stand-in for Outlook loading an add-in: does the host's part and no more. It creates the
// Application, loads the add-in assembly, creates its add-in class and its ribbons (raising their
// Load), and shows one window with a button per ribbon button whose click raises that button's Click.
using Microsoft.Office.Tools.Outlook;
using Microsoft.Office.Tools.Ribbon;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Microsoft.Office.Tools
{
    public static class Host
    {
        [STAThread]
        public static void Main(string[] args)
        {
            System.Windows.Forms.Application.Run(Load(args.Length > 0 ? args[0] : "FirstOutlookAddIn.dll"));
        }

        /// <summary>Loads the add-in at that path and gives the Outlook window with its ribbon buttons.</summary>
        public static Form Load(string addInPath)
        {
            Assembly addIn = Assembly.LoadFrom(addInPath);
            Type addInClass = addIn.GetTypes().First(t => t.IsSubclassOf(typeof(OutlookAddInBase)));
            Activator.CreateInstance(addInClass, new OutlookFactory(), new Microsoft.Office.Interop.Outlook.Application());

            var window = new Form { Text = "Outlook", Width = 480, Height = 200 };
            var ribbonBar = new FlowLayoutPanel { Dock = DockStyle.Fill };
            window.Controls.Add(ribbonBar);
            foreach (Type ribbonClass in addIn.GetTypes().Where(t => t.IsSubclassOf(typeof(RibbonBase)) && !t.IsAbstract))
            {
                var ribbon = (RibbonBase)Activator.CreateInstance(ribbonClass);
                ribbon.RaiseLoad();
                foreach (RibbonButton ribbonButton in ribbon.Tabs.SelectMany(t => t.Groups).SelectMany(g => g.Items))
                {
                    var button = new Button
                    {
                        Text = ribbonButton.Label,
                        Image = ribbonButton.ShowImage ? ribbonButton.Image : null,
                        TextImageRelation = TextImageRelation.ImageAboveText,
                        AutoSize = true,
                    };
                    button.Click += (sender, e) => ribbonButton.RaiseClick();
                    ribbonBar.Controls.Add(button);
                }
            }
            return window;
        }
    }
}
