namespace Plgn_Speech_Object.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        /// <summary>
        ///   Возврат кэшированного экземпляра ResourceManager, используемого этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Plgn_Speech_Object.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ActivityCategory_SpeechRecognition {
            get {
                return ResourceManager.GetString("ActivityCategory_SpeechRecognition", resourceCulture);
            }
        }
        
        internal static string ActivityCategory_SpeechSynth {
            get {
                return ResourceManager.GetString("ActivityCategory_SpeechSynth", resourceCulture);
            }
        }
        
        internal static string ActivityDescription_InputSpeechToText {
            get {
                return ResourceManager.GetString("ActivityDescription_InputSpeechToText", resourceCulture);
            }
        }
        
        internal static string ActivityDescription_InputSpeechToTextRu {
            get {
                return ResourceManager.GetString("ActivityDescription_InputSpeechToTextRu", resourceCulture);
            }
        }
        
        internal static string ActivityDescription_SpeechToTextByAudioFile {
            get {
                return ResourceManager.GetString("ActivityDescription_SpeechToTextByAudioFile", resourceCulture);
            }
        }
        
        internal static string ActivityDescription_SpeechToTextByAudioFileRu {
            get {
                return ResourceManager.GetString("ActivityDescription_SpeechToTextByAudioFileRu", resourceCulture);
            }
        }
        
        internal static string ActivityDescription_SynthesizeSpeechByFile {
            get {
                return ResourceManager.GetString("ActivityDescription_SynthesizeSpeechByFile", resourceCulture);
            }
        }
        
        internal static string ActivityDescription_SynthesizeSpeechByText {
            get {
                return ResourceManager.GetString("ActivityDescription_SynthesizeSpeechByText", resourceCulture);
            }
        }
        
        internal static string ActivityDisplayName_InputSpeechToText {
            get {
                return ResourceManager.GetString("ActivityDisplayName_InputSpeechToText", resourceCulture);
            }
        }
        
        internal static string ActivityDisplayName_InputSpeechToTextRu {
            get {
                return ResourceManager.GetString("ActivityDisplayName_InputSpeechToTextRu", resourceCulture);
            }
        }
        
        internal static string ActivityDisplayName_SpeechToTextByAudioFile {
            get {
                return ResourceManager.GetString("ActivityDisplayName_SpeechToTextByAudioFile", resourceCulture);
            }
        }
        
        internal static string ActivityDisplayName_SpeechToTextByAudioFileRu {
            get {
                return ResourceManager.GetString("ActivityDisplayName_SpeechToTextByAudioFileRu", resourceCulture);
            }
        }
        
        internal static string ActivityDisplayName_SynthesizeSpeechByFile {
            get {
                return ResourceManager.GetString("ActivityDisplayName_SynthesizeSpeechByFile", resourceCulture);
            }
        }
        
        internal static string ActivityDisplayName_SynthesizeSpeechByText {
            get {
                return ResourceManager.GetString("ActivityDisplayName_SynthesizeSpeechByText", resourceCulture);
            }
        }
        
        internal static string Description_Modelsdir {
            get {
                return ResourceManager.GetString("Description_Modelsdir", resourceCulture);
            }
        }
        
        internal static string Description_Path {
            get {
                return ResourceManager.GetString("Description_Path", resourceCulture);
            }
        }
        
        internal static string Description_SampleRate {
            get {
                return ResourceManager.GetString("Description_SampleRate", resourceCulture);
            }
        }
        
        internal static string Description_Text {
            get {
                return ResourceManager.GetString("Description_Text", resourceCulture);
            }
        }
        
        internal static string Main {
            get {
                return ResourceManager.GetString("Main", resourceCulture);
            }
        }
        
        internal static string Modelsdir {
            get {
                return ResourceManager.GetString("Modelsdir", resourceCulture);
            }
        }
        
        internal static string Path {
            get {
                return ResourceManager.GetString("Path", resourceCulture);
            }
        }
        
        internal static string plugin_category {
            get {
                return ResourceManager.GetString("plugin_category", resourceCulture);
            }
        }
        
        internal static string plugin_description {
            get {
                return ResourceManager.GetString("plugin_description", resourceCulture);
            }
        }
        
        internal static string plugin_display_name {
            get {
                return ResourceManager.GetString("plugin_display_name", resourceCulture);
            }
        }
        
        internal static string plugin_release_date {
            get {
                return ResourceManager.GetString("plugin_release_date", resourceCulture);
            }
        }
        
        internal static string plugin_subcategory {
            get {
                return ResourceManager.GetString("plugin_subcategory", resourceCulture);
            }
        }
        
        internal static string plugin_version {
            get {
                return ResourceManager.GetString("plugin_version", resourceCulture);
            }
        }
        
        internal static string ReturnDescription_InputSpeechToText {
            get {
                return ResourceManager.GetString("ReturnDescription_InputSpeechToText", resourceCulture);
            }
        }
        
        internal static string ReturnDescription_InputSpeechToTextRu {
            get {
                return ResourceManager.GetString("ReturnDescription_InputSpeechToTextRu", resourceCulture);
            }
        }
        
        internal static string ReturnDescription_SpeechToTextByAudioFile {
            get {
                return ResourceManager.GetString("ReturnDescription_SpeechToTextByAudioFile", resourceCulture);
            }
        }
        
        internal static string ReturnDescription_SpeechToTextByAudioFileRu {
            get {
                return ResourceManager.GetString("ReturnDescription_SpeechToTextByAudioFileRu", resourceCulture);
            }
        }
        
        internal static string ReturnDescription_SynthesizeSpeechByFile {
            get {
                return ResourceManager.GetString("ReturnDescription_SynthesizeSpeechByFile", resourceCulture);
            }
        }
        
        internal static string ReturnDescription_SynthesizeSpeechByText {
            get {
                return ResourceManager.GetString("ReturnDescription_SynthesizeSpeechByText", resourceCulture);
            }
        }
        
        internal static string SampleRate {
            get {
                return ResourceManager.GetString("SampleRate", resourceCulture);
            }
        }
        
        internal static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }
    }
}
