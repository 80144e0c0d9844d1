/*
 * Context-surface panel whose two buttons send test traffic through the plugin messaging system,
 * both addressed by this plugin's own name, while its Loaded and ProcessMessage handlers do
 * nothing.
 */
using System;
using System.Windows.Controls;
using Lorvolin.MES.Console.Library;
using System.Windows;

namespace SecurityModel
{
    [PluginSurfacePresenterAttribute(SurfaceTarget.ContextSurface)]
    public partial class ContextSurfaceView : Lorvolin.MES.Console.Library.PluginSurface, IMessageProcessor
    {
        public ContextSurfaceView()
        {
            InitializeComponent();

            Loaded += new System.Windows.RoutedEventHandler(ContextSurfaceView_Loaded);
            btnTest.Click += new RoutedEventHandler(btnTest_Click);
            btnTestRoute.Click += new RoutedEventHandler(btnTestRoute_Click);
        }

        void ContextSurfaceView_Loaded(object sender, RoutedEventArgs e)
        {
            
        }

        void btnTest_Click(object sender, RoutedEventArgs e)
        {                        
            string pname = this.PluginContext.Name;
            // Passes the plugin name as both of the first two arguments, along with a fixed text.
            this.PluginContext.MessagingPipeline.BroadcastEvent(pname, pname, "this is a test message");
            
        }

        void btnTestRoute_Click(object sender, RoutedEventArgs e)
        {
            // Routes a string with the plugin name as the filter, the same value
            // ContentSurfaceView.ProcessMessage compares against.
            this.PluginContext.RouteMessage<string>(this.PluginContext.Name, "hello world");
        }

        #region IMessageProcessor Members

        public void ProcessMessage<T>(string filter, T message)
        {

        }

        #endregion
    }
}
