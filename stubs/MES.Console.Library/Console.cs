// Plain stand-in for the console host (Lorvolin.MES.Console.Library), which can't be had:
// only the members the plug-in calls, doing the plain work the plug-in expects of them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorvolin.MES.Runtime.Library;

namespace Lorvolin.MES.Console.Library
{
    public enum SurfaceTarget { ContentSurface, ContextSurface, ToolbarSurface }

    [AttributeUsage(AttributeTargets.Class)]
    public class PluginSurfacePresenterAttribute : Attribute
    {
        public PluginSurfacePresenterAttribute(SurfaceTarget target) { Target = target; }

        public SurfaceTarget Target { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PluginMenuPresenterAttribute : Attribute { }

    public interface IMessageProcessor
    {
        void ProcessMessage<T>(string filter, T message);
    }

    public interface IMenuPresenter
    {
        void SetMenuContext(MenuPresentationContext context);
        void ClearMenuContext();
    }

    /// <summary>What the host shows for one surface; PanelLabel is its label.</summary>
    public class SurfaceHost : INotifyPropertyChanged
    {
        string _panelLabel;

        public string PanelLabel
        {
            get { return _panelLabel; }
            set
            {
                _panelLabel = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("PanelLabel"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }

    public class PluginSurface : UserControl
    {
        public PluginContext PluginContext { get; set; }
        public SurfaceHost Host { get; set; }
    }

    public class PluginMenu : UserControl
    {
        public PluginContext PluginContext { get; set; }
    }

    public class PluginContext
    {
        /// <summary>This plug-in's own surfaces, for routed messages.</summary>
        readonly MessagingPipeline _surfaces = new MessagingPipeline();

        public PluginContext(string name, RuntimeContext runtimeContext, MessagingPipeline messagingPipeline)
        {
            Name = name;
            RuntimeContext = runtimeContext;
            MessagingPipeline = messagingPipeline;
        }

        public string Name { get; private set; }
        public RuntimeContext RuntimeContext { get; private set; }
        public MessagingPipeline MessagingPipeline { get; private set; }

        /// <summary>Registers a surface of this plug-in for routed messages and for the pipeline's broadcasts.</summary>
        public void Register(IMessageProcessor processor)
        {
            _surfaces.Register(processor);
            MessagingPipeline.Register(processor);
        }

        public void RouteMessage<T>(string filter, T message)
        {
            _surfaces.Deliver(filter, message);
        }
    }

    public class MessagingPipeline
    {
        readonly List<IMessageProcessor> _processors = new List<IMessageProcessor>();

        public void Register(IMessageProcessor processor)
        {
            _processors.Add(processor);
        }

        public void BroadcastEvent(object sender, string filter, string message)
        {
            Deliver(filter, message);
        }

        internal void Deliver<T>(string filter, T message)
        {
            foreach (IMessageProcessor processor in _processors)
                processor.ProcessMessage(filter, message);
        }
    }

    public class RuntimeContext
    {
        public RuntimeContext(RulesEngine rulesEngine) { RulesEngine = rulesEngine; }

        public RulesEngine RulesEngine { get; private set; }

        public void Alert(string text)
        {
            MessageBox.Show(text);
        }
    }

    public class MenuPresentationContext
    {
        public MenuPresentationContext(Menu menuBar) { Manager = new MenuManager(menuBar); }

        public MenuManager Manager { get; private set; }
    }

    /// <summary>The top-level menus of the host's menu bar, by header.</summary>
    public class MenuManager
    {
        readonly Menu _menuBar;

        public MenuManager(Menu menuBar) { _menuBar = menuBar; }

        public MenuContextPresenter this[string header]
        {
            get
            {
                MenuItem item = Find(header);
                return item == null ? null : new MenuContextPresenter(item);
            }
        }

        public void Add(string header, int? position)
        {
            if (Find(header) != null) return;
            MenuItem item = new MenuItem { Header = header };
            if (position == null)
                _menuBar.Items.Add(item);
            else
                _menuBar.Items.Insert(position.Value, item);
        }

        MenuItem Find(string header)
        {
            return _menuBar.Items.OfType<MenuItem>().FirstOrDefault(item => (item.Header as string) == header);
        }
    }

    public class MenuContextPresenter
    {
        public MenuContextPresenter(MenuItem item) { InternalItem = item; }

        public MenuItem InternalItem { get; private set; }

        /// <summary>The items stay children of their own Menu, so they are shown through ItemsSource.</summary>
        public void SetItems(Menu menu)
        {
            InternalItem.ItemsSource = menu.Items;
        }

        public void ClearItems()
        {
            InternalItem.ItemsSource = null;
        }
    }
}
