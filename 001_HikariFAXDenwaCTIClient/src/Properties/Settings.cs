/*
 * Hooks the SettingsSaving event so that, just before every save, each user-scoped property is
 * assigned its own current value, marking it as explicitly set instead of left at its default.
 */
namespace Hikari_FAX_Denwa_CTI_Client.Properties {
    
    // Mono の Save() は既定値のままの設定を空で書くため、保存前に既定値を値として設定しておく。
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsSaving += (sender, e) => {
                foreach (global::System.Configuration.SettingsProperty property in this.Properties) {
                    if (property.Attributes[typeof(global::System.Configuration.UserScopedSettingAttribute)] != null) {
                        this[property.Name] = this[property.Name];
                    }
                }
            };
        }
    }
}
