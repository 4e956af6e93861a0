namespace ConfiguratorDGSLight.Properties {
    // Пользовательские настройки: параметры порта, адрес прибора, счетчик сервисных запусков, тип ДГС.
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("NONE")]
        public string COM_NAME {
            get { return ((string)(this["COM_NAME"])); }
            set { this["COM_NAME"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public uint COM_SPEED {
            get { return ((uint)(this["COM_SPEED"])); }
            set { this["COM_SPEED"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("NONE")]
        public string COM_PARITY {
            get { return ((string)(this["COM_PARITY"])); }
            set { this["COM_PARITY"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("NONE")]
        public string COM_STOPBIT {
            get { return ((string)(this["COM_STOPBIT"])); }
            set { this["COM_STOPBIT"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public byte COM_DATABIT {
            get { return ((byte)(this["COM_DATABIT"])); }
            set { this["COM_DATABIT"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int COM_TIMEOUT {
            get { return ((int)(this["COM_TIMEOUT"])); }
            set { this["COM_TIMEOUT"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public byte COM_ADDRESS {
            get { return ((byte)(this["COM_ADDRESS"])); }
            set { this["COM_ADDRESS"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public uint ADMIN_COUNTER {
            get { return ((uint)(this["ADMIN_COUNTER"])); }
            set { this["ADMIN_COUNTER"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TYPE_DEVICE {
            get { return ((int)(this["TYPE_DEVICE"])); }
            set { this["TYPE_DEVICE"] = value; }
        }
    }
}
