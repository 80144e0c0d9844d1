/*
 * Menu presenter for the plugin. Its buttons route a distinct integer addressed to the plugin's
 * own name and echo that name in a message box. SetMenuContext keeps the first context it receives
 * and shows or hides the standard top-level entries depending on the plugin name. It then adds
 * Hello and Test entries and fills four entries from menus defined in the XAML resources.
 * ClearMenuContext empties Actions and File in that stored context.
 */
using System.Windows.Controls;
using Lorvolin.MES.Console.Library;
using System.Windows;

namespace SecurityModel
{
    [PluginMenuPresenterAttribute]
    public partial class SecurityMenuPresenter : PluginMenu, IMenuPresenter
    {
        /// <summary>
        /// Set only by the first SetMenuContext call; ClearMenuContext does nothing while it is
        /// still null.
        /// </summary>
        MenuPresentationContext _menucontext = null;

        public SecurityMenuPresenter()
        {
            InitializeComponent();
        }

        private void btnManageActivities_Click(object sender, RoutedEventArgs e)
        {
            // Each action button routes a different integer, 7 to 11, with the plugin name as the
            // filter, then shows that name.
            PluginContext.RouteMessage<int>(PluginContext.Name, 7);
            MessageBox.Show(PluginContext.Name);
        }

        private void btnEditUser_Click(object sender, RoutedEventArgs e)
        {
            PluginContext.RouteMessage<int>(PluginContext.Name, 8);
            MessageBox.Show(PluginContext.Name);
        }

        private void btnEditRole_Click(object sender, RoutedEventArgs e)
        {
            PluginContext.RouteMessage<int>(PluginContext.Name, 9);
            MessageBox.Show(PluginContext.Name);
        }

        private void btnCreateUser_Click(object sender, RoutedEventArgs e)
        {
            PluginContext.RouteMessage<int>(PluginContext.Name, 10);
            MessageBox.Show(PluginContext.Name);
        }

        private void btnCreateRole_Click(object sender, RoutedEventArgs e)
        {
            PluginContext.RouteMessage<int>(PluginContext.Name, 11);
            MessageBox.Show(PluginContext.Name);
        }

        #region IMenuPresenter Members

        void IMenuPresenter.SetMenuContext(MenuPresentationContext context)
            {

            // Later calls keep the first context, so the changes below apply to it even when a
            // different context is passed.
            if (_menucontext == null)
                _menucontext = context;

            // Only the exact name Security Model Manager hides Edit, View and Go and shows Help
            // and Options; any other name gets the opposite arrangement.
            if (this.PluginContext.Name == "Security Model Manager")
            {
                this._menucontext.Manager["Edit"].InternalItem.Visibility = System.Windows.Visibility.Hidden;
                this._menucontext.Manager["View"].InternalItem.Visibility = System.Windows.Visibility.Hidden;
                this._menucontext.Manager["Go"].InternalItem.Visibility = System.Windows.Visibility.Hidden;
                this._menucontext.Manager["Help"].InternalItem.Visibility = System.Windows.Visibility.Visible;
                this._menucontext.Manager["Options"].InternalItem.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                this._menucontext.Manager["Edit"].InternalItem.Visibility = System.Windows.Visibility.Visible;
                this._menucontext.Manager["View"].InternalItem.Visibility = System.Windows.Visibility.Visible;
                this._menucontext.Manager["Go"].InternalItem.Visibility = System.Windows.Visibility.Visible;
                this._menucontext.Manager["Help"].InternalItem.Visibility = System.Windows.Visibility.Hidden;
                this._menucontext.Manager["Options"].InternalItem.Visibility = System.Windows.Visibility.Hidden;
            }
            // These entries must exist before the Manager["Hello"] and Manager["Test"] lookups
            // further down.
            _menucontext.Manager.Add("Hello", null);
            _menucontext.Manager.Add("Test", 0);

            // The keys refer to resources in this presenter's XAML; a resource of another type
            // makes the cast throw.
            Menu actionMenu = (Menu)this.Resources["actionMenu"];
            Menu fileMenu = (Menu)this.Resources["fileMenu"];
            Menu testMenu = (Menu)this.Resources["testMenu"];
            Menu helloMenu = (Menu)this.Resources["helloMenu"];

            _menucontext.Manager["Actions"].SetItems(actionMenu);
            _menucontext.Manager["File"].SetItems(fileMenu);
            
            _menucontext.Manager["Hello"].SetItems(helloMenu);
            _menucontext.Manager["Test"].SetItems(testMenu);
        }

        public void ClearMenuContext()
        {
            if (_menucontext != null)
            {
                // Only Actions and File are cleared; the Hello and Test entries and the visibility
                // changes stay as SetMenuContext left them.
                MenuContextPresenter action = _menucontext.Manager["Actions"];
                action.ClearItems();
                MenuContextPresenter file = _menucontext.Manager["File"];
                file.ClearItems();
            }
        }


        #endregion


        private void btnNew_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnOpen_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnSaveAs_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
