/*
 * Exposes application-scoped configuration through one shared, synchronized settings instance: two
 * web service URLs and an appSettings section. Each property reads its value by key through the
 * ApplicationSettingsBase indexer. The declared default is used when the configuration file does
 * not supply a value. No property has a setter, so these values are read-only through this class.
 */
namespace Attendance.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
		/// <summary>
		/// Synchronized wraps the instance so that access from several threads is serialized. Every
		/// caller gets this same object through Default.
		/// </summary>
		private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

		public static Settings Default {
			get {
				return defaultInstance;
			}
		}

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://203.0.113.51/auth/WebService/WebServiceLoginProxy/WebServiceLoginProxy.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string Attendance_WebServiceLoginProxyREF_WebServiceLoginProxy {
            get {
                // The indexer key must match the setting name exactly, or the lookup fails at run
                // time.
                return ((string)(this["Attendance_WebServiceLoginProxyREF_WebServiceLoginProxy"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://203.0.113.31/dev40/WebService/WsUploadFile_new/WsUploadFile_new.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string Attendance_WsUploadFile_newWebRef_WsUploadFile_new {
            get {
                return ((string)(this["Attendance_WsUploadFile_newWebRef_WsUploadFile_new"]));
            }
        }
        
        /// <summary>
        /// No default value is declared, so this section comes only from the configuration file.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Configuration.AppSettingsSection authWS {
            get {
                return ((global::System.Configuration.AppSettingsSection)(this["authWS"]));
            }
        }
    }
}
