namespace ConfiguratorDGSLight.Properties {
    // Строго типизированный класс ресурсов (картинки панелей инструментов).
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("ConfiguratorDGSLight.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap view_refresh {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("view_refresh", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap media_burn {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("media_burn", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap document_import {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("document_import", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap document_export {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("document_export", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap mode_work {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("mode_work", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap mode_service {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("mode_service", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap media_stop {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("media_stop", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap media_start {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("media_start", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap icon_led_off {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("icon_led_off", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap icon_led_ok {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("icon_led_ok", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap icon_led_alarm {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("icon_led_alarm", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap calibrate {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("calibrate", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap ff {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ff", resourceCulture))); }
        }
    }
}
