/*
 * Toolbar-surface panel that changes its background to burlywood when it processes a message whose
 * filter is testmessage, in any letter case.
 */
using System.Windows.Controls;
using Lorvolin.MES.Console.Library;
using System.Windows.Media;

namespace SecurityModel
{
    [PluginSurfacePresenterAttribute(SurfaceTarget.ToolbarSurface)]
    public partial class ToolbarSurfaceView : PluginSurface, IMessageProcessor
    {
        public ToolbarSurfaceView()
        {
            InitializeComponent();
        }

        #region IMessageProcessor Members

        public void ProcessMessage<T>(string filter, T message)
        {
            // ToLower makes the check case-insensitive, so "TestMessage" matches; a null filter
            // throws NullReferenceException.
            if (filter.ToLower() == "testmessage")
            {
                Background = Brushes.BurlyWood;
            }

            
        }

        #endregion
    }
}
