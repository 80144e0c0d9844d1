/*
 * Hosts a content-surface panel that exercises the rules engine. Button handlers pick an adapter,
 * a rule and sometimes a transport, then run the rule on typed or file-loaded text, either
 * synchronously or with a completion callback. The result is shown through an alert, a message box
 * or a text box. Rule lookups go through PluginContext.RuntimeContext.RulesEngine, and the latest
 * lookup is kept in _rule. The panel also calls a sample web service, and as a message processor
 * it reacts to messages filtered by its own plugin name.
 */
using System;
using System.Windows.Controls;
using Lorvolin.MES.Console.Library;
using System.IO;
using Lorvolin.MES.Common.Library;
using System.Windows;
using System.Security;
using System.Windows.Media;
using Lorvolin.MES.Runtime.Library;

namespace SecurityModel
{
    [PluginSurfacePresenterAttribute(SurfaceTarget.ContentSurface)]
    [Serializable()]
    public partial class ContentSurfaceView : Lorvolin.MES.Console.Library.PluginSurface, IMessageProcessor
    {
        /// <summary>
        /// Holds the rule from the most recent lookup by CallBRE or a large-file handler; every
        /// user overwrites it before reading it, so no value carries meaning between clicks.
        /// </summary>
        private BRERule _rule = null;

        public ContentSurfaceView()
        {
            InitializeComponent();

            // Handlers for the first set of buttons pass txtTest with async false; those ending in
            // 2 pass txtTest2 with async true, so the same adapter and rule pairs can be tried in
            // both modes.
            Loaded += new System.Windows.RoutedEventHandler(ContentSurfaceView_Loaded);
            btnTest.Click += new RoutedEventHandler(btnTest_Click);
            btnTestSpecificTarget.Click += new RoutedEventHandler(btnTestSpecificTarget_Click);
            btnTestPermission.Click += new RoutedEventHandler(btnTestPermission_Click);
            btnTestSelectiveExecution.Click += new RoutedEventHandler(btnTestSelectiveExecution_Click);
            btnTest2.Click += new RoutedEventHandler(btnTest_Click2);
            btnTestSpecificTarget2.Click += new RoutedEventHandler(btnTestSpecificTarget_Click2);
            btnTestSelectiveExecution2.Click += new RoutedEventHandler(btnTestSelectiveExecution_Click2);
        }

        void ContentSurfaceView_Loaded(object sender, RoutedEventArgs e)
        {
            // A plugin named Security Model Manager, for example, gets the label "Security Model
            // Manager has running".
            Host.PanelLabel = this.PluginContext.Name + " has running";
        }

        void btnTestSelectiveExecution_Click(object sender, RoutedEventArgs e)
        {
            CallBRE("test_transport", "simple_adapter_test", "selectiveexecution_brewireup", txtTest.Text, false);
        }

        void btnTestSpecificTarget_Click(object sender, RoutedEventArgs e)
        {
             CallBRE("test_transport", "simple_adapter_test", "simple_rule", txtTest.Text, false);
        }

        void btnTest_Click(object sender, RoutedEventArgs e)
        {
            // A null transport makes CallBRE use the Execute and ExecuteAsync overloads that take
            // no transport.
            CallBRE(null, "useradapter", "inmemory", txtTest.Text,false);
        }

        void btnTestSelectiveExecution_Click3(object sender, RoutedEventArgs e)
        {
            // Reads txtTest3 and targets the activation_server transport synchronously.
            CallBRE("activation_server", "useradapter", "inmemory", txtTest3.Text, false);
        }
        

        void btnTestSpecificTarget_Click3(object sender, RoutedEventArgs e)
        {
            CallBRE("activation_server", "useradapter", "usermapper", txtTest3.Text, false);
        }
        void btnTestSelectiveExecution_Click2(object sender, RoutedEventArgs e)
        {
            CallBRE("test_transport", "simple_adapter_test", "selectiveexecution_brewireup", txtTest2.Text, true);
        }

        void btnTestSpecificTarget_Click2(object sender, RoutedEventArgs e)
        {
            CallBRE("test_transport", "simple_adapter_test", "simple_rule", txtTest2.Text, true);
        }

        void btnTest_Click2(object sender, RoutedEventArgs e)
        {
            CallBRE(null, "useradapter", "inmemory", txtTest2.Text, true);
        }


        /// <summary>
        /// Looks up the rule by adapter and rule name, then makes one of four calls: with or
        /// without a transport, each either synchronous or asynchronous. The synchronous calls cast
        /// the returned object to Xml and alert its Value. The asynchronous calls alert the result
        /// string when the engine completes. A missing rule shows a message box instead of
        /// executing.
        /// </summary>
        void CallBRE(string transport, string adapter, string rule ,string message, bool async)
        {
            try
            {
                _rule = PluginContext.RuntimeContext.RulesEngine.Rule[adapter, rule];                
                if (_rule != null)
                {
                    Xml result = null;
                    if (transport != null)
                    {
                        if (async == false)
                        {
                            // A return value of another type makes the cast throw, and a null
                            // result makes result.Value throw; both end in the catch below.
                            result = (Xml)_rule.Execute(transport, message);
                            PluginContext.RuntimeContext.Alert(result.Value);
                        }
                        else
                        {
                            // The callback receives the output as a string, whereas the
                            // synchronous path unwraps it from Xml.
                            AsyncRuleCompletedDelegate asyncfunction = (res) => PluginContext.RuntimeContext.Alert(res);
                            _rule.ExecuteAsync(transport, message, asyncfunction);                            
                        }
                    }
                    else
                    {
                        if (async == false)
                        {
                            result = (Xml)_rule.Execute(message);
                            PluginContext.RuntimeContext.Alert(result.Value);
                        }
                        else
                        {
                            AsyncRuleCompletedDelegate asyncfunction = (res) => PluginContext.RuntimeContext.Alert(res);
                            _rule.ExecuteAsync(message, asyncfunction);                            
                        }
                    }
                }
                else
                {
                    System.Windows.MessageBox.Show("Rule is null");
                }
            }
            catch (Exception ex)
            {
                // Any exception from the lookup or a synchronous execution is shown with its
                // message and stack trace appended to the fixed identifier prefix.
                System.Windows.MessageBox.Show("F6DBDEF3-67DF-435d-B3E6-CBAD120C0401: Error calling BRE" + ex.Message + ex.StackTrace);
            }
        }

        void btnTestPermission_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SecurityModel.Plugin.Library.messerver.SampleService sample = new SecurityModel.Plugin.Library.messerver.SampleService();
                // The trimmed txtTest text is inserted right after the host name, so an entry such
                // as ":8080" selects that port and an empty box leaves the scheme's default port.
                sample.Url = string.Format("http://localhost{0}/sampleservice.asmx", txtTest.Text.Trim());
                string result = sample.RunsASample("this is a test");
                MessageBox.Show(result);
            }
            catch (SecurityException sec)
            {
                // A SecurityException gets its own log identifier and message; every other
                // exception is shown and then logged under a different identifier.
                Logger.Log("8F68A038-1981-43ed-B097-48A7D17DC9D1", sec);
                MessageBox.Show("No permnissions to access web directly");
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Logger.Log("6CD370F6-0FDB-45ee-BDC0-498CA54B81A1", ex);
            }            
        }
       
        /// <summary>
        /// Reacts only when the filter equals this plugin's name, and the message itself is
        /// ignored. Each matching message turns the background aqua and flips btnTest between
        /// Visible and Collapsed, so two messages restore it; a button that was Hidden becomes
        /// Visible.
        /// </summary>
        public void ProcessMessage<T>(string filter, T message)
        {
            string pluginName = this.PluginContext.Name;
            if (filter == pluginName)
            {
                Background = Brushes.Aqua;
                
                if (btnTest.Visibility == System.Windows.Visibility.Visible)
                    btnTest.Visibility = System.Windows.Visibility.Collapsed;
                else
                    btnTest.Visibility = System.Windows.Visibility.Visible;
        
            }
        }

        private void btnUnhandledException_Click(object sender, RoutedEventArgs e)
        {
            // Nothing here catches this exception, so it leaves the click handler and propagates
            // to the host's handling of unhandled exceptions.
            throw new Exception("an error in plugin");
        }

        private void btnLargeFile_Click(object sender, RoutedEventArgs e)
        {
            // The path is relative, so sample.txt.sql is read from the process's current
            // directory; with no try block, a missing file throws out of the handler.
            string sampleFile = System.IO.File.ReadAllText(@"sample.txt.sql");
            Xml myXml = Xml.Format(sampleFile);
            // This handler and the other large-file handlers all use the useradapter/inmemory
            // rule, whatever any text box holds.
            _rule = PluginContext.RuntimeContext.RulesEngine.Rule["useradapter", "inmemory"];
            string result = ((Xml)_rule.Execute(myXml.Value)).Value;
            MessageBox.Show(result);
            
        }


        private void btnLargeFile_Click2(object sender, RoutedEventArgs e)
        {
            string sampleFile = System.IO.File.ReadAllText(@"sample.txt.sql");
            Xml myXml = Xml.Format(sampleFile);
            _rule = PluginContext.RuntimeContext.RulesEngine.Rule["useradapter", "inmemory"];

            // On completion the callback paints the background red and puts the result into
            // txtTest2 rather than alerting it.
            AsyncRuleCompletedDelegate func = (result) => { Background = System.Windows.Media.Brushes.Red; 
                                                             txtTest2.Text = result; };
            _rule.ExecuteAsync(myXml.Value, func);

        }

        private void btnLargeFile_Click3(object sender, RoutedEventArgs e)
        {
            string sampleFile = System.IO.File.ReadAllText(@"sample.txt.sql");
            Xml myXml = Xml.Format(sampleFile);
            _rule = PluginContext.RuntimeContext.RulesEngine.Rule["useradapter", "inmemory"];

            AsyncRuleCompletedDelegate func = (result) => { Background = System.Windows.Media.Brushes.Red; 
                                                             txtTest3.Text = result; };
            // Works like the previous handler, but goes through the activation_server transport
            // and writes into txtTest3.
            _rule.ExecuteAsync("activation_server", myXml.Value, func);

        }
        void btnTestSpecificTarget4_Click(object sender, RoutedEventArgs e)
        {
            // The fourth set targets the solstice transport and reads txtTest4 synchronously.
            CallBRE("solstice", "useradapter", "usermapper", txtTest4.Text, false);
        }

        void btnTestSelectiveExecution4_Click(object sender, RoutedEventArgs e)
        {
            CallBRE("solstice", "useradapter", "inmemory", txtTest4.Text, false);
        }

        private void btnLargeFile4_Click(object sender, RoutedEventArgs e)
        {
            string sampleFile = System.IO.File.ReadAllText(@"sample.txt.sql");
            Xml myXml = Xml.Format(sampleFile);
            _rule = PluginContext.RuntimeContext.RulesEngine.Rule["useradapter", "inmemory"];

            AsyncRuleCompletedDelegate func = (result) =>
            {
                Background = System.Windows.Media.Brushes.Red;
                txtTest4.Text = result;
            };
            // Runs the inmemory rule over the file through the solstice transport and writes the
            // result to txtTest4.
            _rule.ExecuteAsync("solstice", myXml.Value, func);

        }
    }
}
