namespace NetConfig.Properties
{

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Network : global::System.Configuration.ApplicationSettingsBase
    {

        private static Network defaultInstance = ((Network)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Network())));

        public static Network Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Size FormSize
        {
            get
            {
                return ((global::System.Drawing.Size)(this["FormSize"]));
            }
            set
            {
                this["FormSize"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Drawing.Point FormLocation
        {
            get
            {
                return ((global::System.Drawing.Point)(this["FormLocation"]));
            }
            set
            {
                this["FormLocation"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.Binary)]
        public global::NetConfig.clsNetworkList NetworkList
        {
            get
            {
                return ((global::NetConfig.clsNetworkList)(this["NetworkList"]));
            }
            set
            {
                this["NetworkList"] = value;
            }
        }
    }
}
