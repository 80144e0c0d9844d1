/*
 * Builds a WPF window that hosts the plug-in assembly containing SecurityModel.ContentSurfaceView.
 * It sets up a menu bar with fixed top-level headers, three GroupBoxes keyed by SurfaceTarget, and
 * one PluginContext over a rules engine that holds four rules. Each type marked as a surface
 * presenter is created, given that context and a new SurfaceHost, registered for messages if it is
 * an IMessageProcessor, and put into the GroupBox its attribute names. Types marked as menu
 * presenters get the same context and then a menu context over the same bar. The window is shown
 * only after every type has been wired.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorvolin.MES.Console.Library;
using Lorvolin.MES.Runtime.Library;

namespace SecurityModelHost
{
    /// <summary>
    /// Does the console host's part for the SecurityModel plug-in: finds its surfaces and its menu
    /// presenter, hands them one context, and shows them in a window.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application application = new Application();
            // These top-level items are already on the bar when it is handed to each menu
            // presenter through MenuPresentationContext.
            Menu menuBar = new Menu();
            foreach (string header in new[] { "File", "Edit", "View", "Go", "Actions", "Help", "Options" })
                menuBar.Items.Add(new MenuItem { Header = header });

            // Maps a surface's target to its box. All three SurfaceTarget values get an entry, so
            // the lookup for a surface never misses.
            Dictionary<SurfaceTarget, GroupBox> places = new Dictionary<SurfaceTarget, GroupBox>();
            DockPanel layout = new DockPanel();
            // The order of these calls sets the layout: the menu and toolbar stack at the top in
            // that order, and the context box docks left below them.
            Place(layout, menuBar, Dock.Top);
            Place(layout, places[SurfaceTarget.ToolbarSurface] = new GroupBox(), Dock.Top);
            Place(layout, places[SurfaceTarget.ContextSurface] = new GroupBox(), Dock.Left);
            // Added last and undocked, so with DockPanel's default LastChildFill it takes all
            // remaining space.
            layout.Children.Add(places[SurfaceTarget.ContentSurface] = new GroupBox());

            RulesEngine rulesEngine = new RulesEngine();
            rulesEngine.Rule.Add(new BRERule("useradapter", "inmemory"));
            rulesEngine.Rule.Add(new BRERule("useradapter", "usermapper"));
            rulesEngine.Rule.Add(new BRERule("simple_adapter_test", "simple_rule"));
            rulesEngine.Rule.Add(new BRERule("simple_adapter_test", "selectiveexecution_brewireup"));
            // One context is shared by every surface and menu, so they all see the same rules
            // engine and messaging pipeline.
            PluginContext context = new PluginContext("Security Model Manager", new RuntimeContext(rulesEngine), new MessagingPipeline());

            // GetTypes throws ReflectionTypeLoadException if any type in the assembly fails to
            // load. A type carrying both attributes is handled only as a surface.
            foreach (Type type in typeof(SecurityModel.ContentSurfaceView).Assembly.GetTypes())
            {
                PluginSurfacePresenterAttribute surfaceAttribute = type.GetCustomAttribute<PluginSurfacePresenterAttribute>();
                if (surfaceAttribute != null)
                {
                    // Needs a public parameterless constructor. The cast throws if the marked type
                    // is not a PluginSurface.
                    PluginSurface surface = (PluginSurface)Activator.CreateInstance(type);
                    // PluginContext and Host are set after construction, so both are still null
                    // inside the surface's constructor.
                    surface.PluginContext = context;
                    surface.Host = new SurfaceHost();
                    if (surface is IMessageProcessor)
                        context.Register((IMessageProcessor)surface);
                    // If two surfaces name the same target, the later one replaces the earlier one
                    // as the box's single Content.
                    GroupBox place = places[surfaceAttribute.Target];
                    // The header follows later changes to PanelLabel when the host raises
                    // PropertyChanged for it.
                    place.SetBinding(HeaderedContentControl.HeaderProperty, new Binding("PanelLabel") { Source = surface.Host });
                    place.Content = surface;
                }
                else if (type.GetCustomAttribute<PluginMenuPresenterAttribute>() != null)
                {
                    // The menu control is never placed in the window. It acts only through the
                    // menu bar it is given next.
                    PluginMenu menu = (PluginMenu)Activator.CreateInstance(type);
                    menu.PluginContext = context;
                    ((IMenuPresenter)menu).SetMenuContext(new MenuPresentationContext(menuBar));
                }
            }

            application.Run(new Window { Title = context.Name, Width = 900, Height = 400, Content = layout });
        }

        /// <summary>
        /// Sets the attached Dock value before adding, so the element's position in Children
        /// decides the stacking.
        /// </summary>
        static void Place(DockPanel layout, UIElement element, Dock dock)
        {
            DockPanel.SetDock(element, dock);
            layout.Children.Add(element);
        }
    }
}
