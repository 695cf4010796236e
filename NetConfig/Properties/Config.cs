using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;

namespace NetConfig.Properties
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Config : ApplicationSettingsBase
    {
        private static Config defaultInstance = (Config)SettingsBase.Synchronized((SettingsBase)new Config());

        public static Config Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Mono saves a setting that was never assigned as an empty value, which then takes the
        /// place of its default (MetersListFilename, for one) at the next start; so each setting is
        /// assigned its own value first.
        /// </summary>
        public override void Save()
        {
            foreach (SettingsProperty objProperty in Properties)
                this[objProperty.Name] = this[objProperty.Name];
            base.Save();
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        public Size MainFormSize
        {
            get { return (Size)this["MainFormSize"]; }
            set { this["MainFormSize"] = value; }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        public Point MainFormLocation
        {
            get { return (Point)this["MainFormLocation"]; }
            set { this["MainFormLocation"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        [DebuggerNonUserCode]
        public string SerialPort
        {
            get { return (string)this["SerialPort"]; }
            set { this["SerialPort"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("38400")]
        [DebuggerNonUserCode]
        public int SerialBaud
        {
            get { return (int)this["SerialBaud"]; }
            set { this["SerialBaud"] = value; }
        }

        [DebuggerNonUserCode]
        [UserScopedSetting]
        [DefaultSettingValue("8N1")]
        public string SerialProtocol
        {
            get { return (string)this["SerialProtocol"]; }
            set { this["SerialProtocol"] = value; }
        }

        [DefaultSettingValue("False")]
        [UserScopedSetting]
        [DebuggerNonUserCode]
        public bool SerialDeviceServer
        {
            get { return (bool)this["SerialDeviceServer"]; }
            set { this["SerialDeviceServer"] = value; }
        }

        [DebuggerNonUserCode]
        [DefaultSettingValue("502")]
        [UserScopedSetting]
        public int TCPPort
        {
            get { return (int)this["TCPPort"]; }
            set { this["TCPPort"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        [DebuggerNonUserCode]
        public string IPAddress
        {
            get { return (string)this["IPAddress"]; }
            set { this["IPAddress"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("500")]
        [DebuggerNonUserCode]
        public int ReadTimeoutSerial
        {
            get { return (int)this["ReadTimeoutSerial"]; }
            set { this["ReadTimeoutSerial"] = value; }
        }

        [DefaultSettingValue("0")]
        [DebuggerNonUserCode]
        [UserScopedSetting]
        public int CommType
        {
            get { return (int)this["CommType"]; }
            set { this["CommType"] = value; }
        }

        [DefaultSettingValue("0")]
        [DebuggerNonUserCode]
        [UserScopedSetting]
        public int SplitterDistance
        {
            get { return (int)this["SplitterDistance"]; }
            set { this["SplitterDistance"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        [DebuggerNonUserCode]
        public int RegisterOrigin
        {
            get { return (int)this["RegisterOrigin"]; }
            set { this["RegisterOrigin"] = value; }
        }

        [DebuggerNonUserCode]
        [UserScopedSetting]
        [DefaultSettingValue("CircuitPanels.xml")]
        public string CktPanelsFilename
        {
            get { return (string)this["CktPanelsFilename"]; }
            set { this["CktPanelsFilename"] = value; }
        }

        [DefaultSettingValue("")]
        [UserScopedSetting]
        [DebuggerNonUserCode]
        public string SettingsFile
        {
            get { return (string)this["SettingsFile"]; }
            set { this["SettingsFile"] = value; }
        }

        [DebuggerNonUserCode]
        [DefaultSettingValue("10000")]
        [UserScopedSetting]
        public int ReadTimeoutTCP
        {
            get { return (int)this["ReadTimeoutTCP"]; }
            set { this["ReadTimeoutTCP"] = value; }
        }

        [DebuggerNonUserCode]
        [UserScopedSetting]
        public Size CktPanelSize
        {
            get { return (Size)this["CktPanelSize"]; }
            set { this["CktPanelSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        [DebuggerNonUserCode]
        public string LogFile
        {
            get { return (string)this["LogFile"]; }
            set { this["LogFile"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Local")]
        [DebuggerNonUserCode]
        public string TimeSet
        {
            get { return (string)this["TimeSet"]; }
            set { this["TimeSet"] = value; }
        }

        [DefaultSettingValue("False")]
        [DebuggerNonUserCode]
        [UserScopedSetting]
        public bool PhaseABC
        {
            get { return (bool)this["PhaseABC"]; }
            set { this["PhaseABC"] = value; }
        }

        [DefaultSettingValue("False")]
        [DebuggerNonUserCode]
        [UserScopedSetting]
        public bool LegacyCircuits
        {
            get { return (bool)this["LegacyCircuits"]; }
            set { this["LegacyCircuits"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        [DebuggerNonUserCode]
        public bool ShowOptions
        {
            get { return (bool)this["ShowOptions"]; }
            set { this["ShowOptions"] = value; }
        }

        [DebuggerNonUserCode]
        [UserScopedSetting]
        [DefaultSettingValue("Meters.xml")]
        public string MetersListFilename
        {
            get { return (string)this["MetersListFilename"]; }
            set { this["MetersListFilename"] = value; }
        }

        [DefaultSettingValue("0")]
        [UserScopedSetting]
        [DebuggerNonUserCode]
        public decimal TimeOffset
        {
            get { return (decimal)this["TimeOffset"]; }
            set { this["TimeOffset"] = value; }
        }

        [DebuggerNonUserCode]
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ClockRefresh
        {
            get { return (bool)this["ClockRefresh"]; }
            set { this["ClockRefresh"] = value; }
        }
    }
}
