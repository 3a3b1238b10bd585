namespace RenamePicture.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastPath {
            get {
                return ((string)(this["LastPath"]));
            }
            set {
                this["LastPath"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool MustUpgrade {
            get {
                return ((bool)(this["MustUpgrade"]));
            }
            set {
                this["MustUpgrade"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReportErrors {
            get {
                return ((bool)(this["ReportErrors"]));
            }
            set {
                this["ReportErrors"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool Recursive {
            get {
                return ((bool)(this["Recursive"]));
            }
            set {
                this["Recursive"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool JpgOnly {
            get {
                return ((bool)(this["JpgOnly"]));
            }
            set {
                this["JpgOnly"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool SetFileCreationDate {
            get {
                return ((bool)(this["SetFileCreationDate"]));
            }
            set {
                this["SetFileCreationDate"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("unchanged")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Extension {
            get {
                return ((string)(this["Extension"]));
            }
            set {
                this["Extension"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.o" +
            "rg/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <strin" +
            "g>.3FR</string>\r\n  <string>.ARW</string>\r\n  <string>.AVI</string>\r\n  <string>.BMP" +
            "</string>\r\n  <string>.BTF</string>\r\n  <string>.CIFF</string>\r\n  <string>.CR2</stri" +
            "ng>\r\n  <string>.CRW</string>\r\n  <string>.CS1</string>\r\n  <string>.DC3</string>\r\n " +
            " <string>.DCM</string>\r\n  <string>.DCP</string>\r\n  <string>.DCR</string>\r\n  <string" +
            ">.DIB</string>\r\n  <string>.DIC</string>\r\n  <string>.DICM</string>\r\n  <string>.DIVX<" +
            "/string>\r\n  <string>.DJV</string>\r\n  <string>.DJVU</string>\r\n  <string>.DNG</string" +
            ">\r\n  <string>.DV</string>\r\n  <string>.DVB</string>\r\n  <string>.ERF</string>\r\n  <stri" +
            "ng>.EXIF</string>\r\n  <string>.FFF</string>\r\n  <string>.FLV</string>\r\n  <string>.FPF</" +
            "string>\r\n  <string>.FPX</string>\r\n  <string>.GIF</string>\r\n  <string>.HDP</string>\r\n" +
            "  <string>.HDR</string>\r\n  <string>.IIQ</string>\r\n  <string>.J2C</string>\r\n  <string" +
            ">.J2K</string>\r\n  <string>.JNG</string>\r\n  <string>.JP2</string>\r\n  <string>.JPC</str" +
            "ing>\r\n  <string>.JPEG</string>\r\n  <string>.JPF</string>\r\n  <string>.JPG</string>\r\n  " +
            "<string>.JPM</string>\r\n  <string>.JPX</string>\r\n  <string>.K25</string>\r\n  <string>." +
            "KDC</string>\r\n  <string>.M2T</string>\r\n  <string>.M2TS</string>\r\n  <string>.M2V</strin" +
            "g>\r\n  <string>.M4A</string>\r\n  <string>.M4B</string>\r\n  <string>.M4P</string>\r\n  <stri" +
            "ng>.M4V</string>\r\n  <string>.MEF</string>\r\n  <string>.MIE</string>\r\n  <string>.MIF</str" +
            "ing>\r\n  <string>.MIFF</string>\r\n  <string>.MKA</string>\r\n  <string>.MKS</string>\r\n  <" +
            "string>.MKV</string>\r\n  <string>.MNG</string>\r\n  <string>.MOS</string>\r\n  <string>.MOV<" +
            "/string>\r\n  <string>.MP4</string>\r\n  <string>.MPEG</string>\r\n  <string>.MPG</string>\r" +
            "\n  <string>.MPO</string>\r\n  <string>.MQV</string>\r\n  <string>.MRW</string>\r\n  <string" +
            ">.MTS</string>\r\n  <string>.NEF</string>\r\n  <string>.NRW</string>\r\n  <string>.ORF</stri" +
            "ng>\r\n  <string>.PBM</string>\r\n  <string>.PCD</string>\r\n  <string>.PCT</string>\r\n  <st" +
            "ring>.PEF</string>\r\n  <string>.PGF</string>\r\n  <string>.PGM</string>\r\n  <string>.PICT</" +
            "string>\r\n  <string>.PMP</string>\r\n  <string>.PNG</string>\r\n  <string>.PPM</string>\r\n  " +
            "<string>.PSB</string>\r\n  <string>.PSD</string>\r\n  <string>.PSP</string>\r\n  <string>.Q" +
            "IF</string>\r\n  <string>.QTI</string>\r\n  <string>.QTIF</string>\r\n  <string>.RAF</strin" +
            "g>\r\n  <string>.RAW</string>\r\n  <string>.RM</string>\r\n  <string>.RMVB</string>\r\n  <stri" +
            "ng>.RV</string>\r\n  <string>.RW2</string>\r\n  <string>.RWL</string>\r\n  <string>.RWZ</stri" +
            "ng>\r\n  <string>.SR2</string>\r\n  <string>.SRF</string>\r\n  <string>.SRW</string>\r\n  <st" +
            "ring>.SVG</string>\r\n  <string>.THM</string>\r\n  <string>.TIF</string>\r\n  <string>.TIFF<" +
            "/string>\r\n  <string>.TS</string>\r\n  <string>.VOB</string>\r\n  <string>.VRD</string>\r\n " +
            " <string>.WDP</string>\r\n  <string>.WEBM</string>\r\n  <string>.WEBP</string>\r\n  <string" +
            ">.X3F</string>\r\n  <string>.XCF</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection ExtensionList {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["ExtensionList"]));
            }
            set {
                this["ExtensionList"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("norename--")]
        public string NoRenamePrefix {
            get {
                return ((string)(this["NoRenamePrefix"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Date/Time Original")]
        public string ExiftoolDateName {
            get {
                return ((string)(this["ExiftoolDateName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("yyyy.MM.dd HH:mm:ss")]
        public string ExiftoolDateFormat {
            get {
                return ((string)(this["ExiftoolDateFormat"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Camera Model Name")]
        public string ExiftoolModelName {
            get {
                return ((string)(this["ExiftoolModelName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("yyyyMMdd-HHmmss")]
        public string OutputDateFormat {
            get {
                return ((string)(this["OutputDateFormat"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("yyyy.MM.dd HH:mm:ss")]
        public string PreviewDateFormat {
            get {
                return ((string)(this["PreviewDateFormat"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.o" +
            "rg/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <strin" +
            "g>.3FR</string>\r\n  <string>.ARW</string>\r\n  <string>.AVI</string>\r\n  <string>.BMP" +
            "</string>\r\n  <string>.BTF</string>\r\n  <string>.CIFF</string>\r\n  <string>.CR2</stri" +
            "ng>\r\n  <string>.CRW</string>\r\n  <string>.CS1</string>\r\n  <string>.DC3</string>\r\n " +
            " <string>.DCM</string>\r\n  <string>.DCP</string>\r\n  <string>.DCR</string>\r\n  <string" +
            ">.DIB</string>\r\n  <string>.DIC</string>\r\n  <string>.DICM</string>\r\n  <string>.DIVX<" +
            "/string>\r\n  <string>.DJV</string>\r\n  <string>.DJVU</string>\r\n  <string>.DNG</string" +
            ">\r\n  <string>.DV</string>\r\n  <string>.DVB</string>\r\n  <string>.ERF</string>\r\n  <stri" +
            "ng>.EXIF</string>\r\n  <string>.FFF</string>\r\n  <string>.FLV</string>\r\n  <string>.FPF</" +
            "string>\r\n  <string>.FPX</string>\r\n  <string>.GIF</string>\r\n  <string>.HDP</string>\r\n" +
            "  <string>.HDR</string>\r\n  <string>.IIQ</string>\r\n  <string>.J2C</string>\r\n  <string" +
            ">.J2K</string>\r\n  <string>.JNG</string>\r\n  <string>.JP2</string>\r\n  <string>.JPC</str" +
            "ing>\r\n  <string>.JPEG</string>\r\n  <string>.JPF</string>\r\n  <string>.JPG</string>\r\n  " +
            "<string>.JPM</string>\r\n  <string>.JPX</string>\r\n  <string>.K25</string>\r\n  <string>." +
            "KDC</string>\r\n  <string>.M2T</string>\r\n  <string>.M2TS</string>\r\n  <string>.M2V</strin" +
            "g>\r\n  <string>.M4A</string>\r\n  <string>.M4B</string>\r\n  <string>.M4P</string>\r\n  <stri" +
            "ng>.M4V</string>\r\n  <string>.MEF</string>\r\n  <string>.MIE</string>\r\n  <string>.MIF</str" +
            "ing>\r\n  <string>.MIFF</string>\r\n  <string>.MKA</string>\r\n  <string>.MKS</string>\r\n  <" +
            "string>.MKV</string>\r\n  <string>.MNG</string>\r\n  <string>.MOS</string>\r\n  <string>.MOV<" +
            "/string>\r\n  <string>.MP4</string>\r\n  <string>.MPEG</string>\r\n  <string>.MPG</string>\r" +
            "\n  <string>.MPO</string>\r\n  <string>.MQV</string>\r\n  <string>.MRW</string>\r\n  <string" +
            ">.MTS</string>\r\n  <string>.NEF</string>\r\n  <string>.NRW</string>\r\n  <string>.ORF</stri" +
            "ng>\r\n  <string>.PBM</string>\r\n  <string>.PCD</string>\r\n  <string>.PCT</string>\r\n  <st" +
            "ring>.PEF</string>\r\n  <string>.PGF</string>\r\n  <string>.PGM</string>\r\n  <string>.PICT</" +
            "string>\r\n  <string>.PMP</string>\r\n  <string>.PNG</string>\r\n  <string>.PPM</string>\r\n  " +
            "<string>.PSB</string>\r\n  <string>.PSD</string>\r\n  <string>.PSP</string>\r\n  <string>.Q" +
            "IF</string>\r\n  <string>.QTI</string>\r\n  <string>.QTIF</string>\r\n  <string>.RAF</strin" +
            "g>\r\n  <string>.RAW</string>\r\n  <string>.RM</string>\r\n  <string>.RMVB</string>\r\n  <stri" +
            "ng>.RV</string>\r\n  <string>.RW2</string>\r\n  <string>.RWL</string>\r\n  <string>.RWZ</stri" +
            "ng>\r\n  <string>.SR2</string>\r\n  <string>.SRF</string>\r\n  <string>.SRW</string>\r\n  <st" +
            "ring>.SVG</string>\r\n  <string>.THM</string>\r\n  <string>.TIF</string>\r\n  <string>.TIFF<" +
            "/string>\r\n  <string>.TS</string>\r\n  <string>.VOB</string>\r\n  <string>.VRD</string>\r\n " +
            " <string>.WDP</string>\r\n  <string>.WEBM</string>\r\n  <string>.WEBP</string>\r\n  <string" +
            ">.X3F</string>\r\n  <string>.XCF</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection DefaultExtensionList {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["DefaultExtensionList"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("^\\d{8}\\-\\d{6}\\-?")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DateFormatPattern {
            get {
                return ((string)(this["DateFormatPattern"]));
            }
            set {
                this["DateFormatPattern"] = value;
            }
        }
    }
}
