namespace GalsaTra.Views
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Baml2006;
    using System.Windows.Controls;
    using System.Windows.Markup;

    /// <summary>
    /// WelcomeView
    /// </summary>
    public class WelcomeView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
      internal System.Windows.Controls.Button Event;

      internal System.Windows.Controls.Button Maschinenbau;

      private bool _contentLoaded;

      public WelcomeView()
      {
        InitializeComponent();
      }

      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "5.0.13.0")]
      public void InitializeComponent() {
        if (_contentLoaded) {
          return;
        }
        _contentLoaded = true;

        #line 1 "..\..\..\Views\WelcomeView.xaml"
        System.Uri resourceLocater = new System.Uri("/GalsaTra;component/views/welcomeview.xaml", System.UriKind.Relative);

        #line 1 "..\..\..\Views\WelcomeView.xaml"
        System.Windows.Application.LoadComponent(this, resourceLocater);

        #line default
        #line hidden
      }

      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "5.0.13.0")]
      [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
      void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
        switch (connectionId) {
        case 1:
          this.Event = ((System.Windows.Controls.Button)(target));
          return;
        case 2:
          this.Maschinenbau = ((System.Windows.Controls.Button)(target));
          return;
        }
        this._contentLoaded = true;
      }
    }
}
