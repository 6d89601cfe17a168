#pragma warning disable 1591

namespace QuaneRen.Devices.Scales.Shtrih {
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CultureStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CultureStrings() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneRen.Devices.Scales.Shtrih.CultureStrings", typeof(CultureStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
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

        /// <summary>
        ///   Находит локализованную строку пароля администратора.
        /// </summary>
        internal static string AdminPassword {
            get {
                return ResourceManager.GetString("AdminPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Answer is not recived.
        /// </summary>
        internal static string AnswerNotRecived {
            get {
                return ResourceManager.GetString("AnswerNotRecived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Скорость обмена: бит в секунду.
        /// </summary>
        internal static string BaudrateDescription {
            get {
                return ResourceManager.GetString("BaudrateDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Clear error.
        /// </summary>
        internal static string ClearError {
            get {
                return ResourceManager.GetString("ClearError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Биты данных: бит.
        /// </summary>
        internal static string DatabitsDescription {
            get {
                return ResourceManager.GetString("DatabitsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Data is not corrected.
        /// </summary>
        internal static string DataCRCNotCorrect {
            get {
                return ResourceManager.GetString("DataCRCNotCorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Scale not opened. Execute Open method.
        /// </summary>
        internal static string DeviceNotOpened {
            get {
                return ResourceManager.GetString("DeviceNotOpened", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Direction is not supported.
        /// </summary>
        internal static string DirNotSupported {
            get {
                return ResourceManager.GetString("DirNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Internal error in scale.
        /// </summary>
        internal static string Error1 {
            get {
                return ResourceManager.GetString("Error1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Invalid password.
        /// </summary>
        internal static string Error10 {
            get {
                return ResourceManager.GetString("Error10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Notice: Fiscal day document already opened.
        /// </summary>
        internal static string Error100 {
            get {
                return ResourceManager.GetString("Error100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на License not found (Not installed license for option).
        /// </summary>
        internal static string Error101 {
            get {
                return ResourceManager.GetString("Error101", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Not all commands could be printed.
        /// </summary>
        internal static string Error102 {
            get {
                return ResourceManager.GetString("Error102", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Check tape almost ended.
        /// </summary>
        internal static string Error103 {
            get {
                return ResourceManager.GetString("Error103", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Check tape not found.
        /// </summary>
        internal static string Error104 {
            get {
                return ResourceManager.GetString("Error104", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Scales: opened receipt.
        /// </summary>
        internal static string Error105 {
            get {
                return ResourceManager.GetString("Error105", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Журнал электронной кассовой ленты переполнен записями об открытии/закрытии смен.
        /// </summary>
        internal static string Error106 {
            get {
                return ResourceManager.GetString("Error106", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Scales: opened shift.
        /// </summary>
        internal static string Error107 {
            get {
                return ResourceManager.GetString("Error107", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Shift not opened.
        /// </summary>
        internal static string Error108 {
            get {
                return ResourceManager.GetString("Error108", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Warning: shift longer than 24 hours. 
        ///Shift can&apos;t close.
        /// </summary>
        internal static string Error109 {
            get {
                return ResourceManager.GetString("Error109", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Next parameter value greater than maximum value (the range for parameter value overjumped).
        /// </summary>
        internal static string Error11 {
            get {
                return ResourceManager.GetString("Error11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Number of scale &lt; 5.
        /// </summary>
        internal static string Error110 {
            get {
                return ResourceManager.GetString("Error110", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Check paper is not possible to supply.
        /// </summary>
        internal static string Error111 {
            get {
                return ResourceManager.GetString("Error111", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Date taken from fiscal memory less then minimum allowed.
        /// </summary>
        internal static string Error112 {
            get {
                return ResourceManager.GetString("Error112", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Fiscal memory with registered information.
        /// </summary>
        internal static string Error113 {
            get {
                return ResourceManager.GetString("Error113", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Error Programming of Language.
        /// </summary>
        internal static string Error114 {
            get {
                return ResourceManager.GetString("Error114", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Fiscal memory not available.
        /// </summary>
        internal static string Error115 {
            get {
                return ResourceManager.GetString("Error115", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на General scale x.
        /// </summary>
        internal static string Error12 {
            get {
                return ResourceManager.GetString("Error12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Failure of command structure.
        /// </summary>
        internal static string Error120 {
            get {
                return ResourceManager.GetString("Error120", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Power off in communication.
        /// </summary>
        internal static string Error121 {
            get {
                return ResourceManager.GetString("Error121", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Incorrect CRC.
        /// </summary>
        internal static string Error122 {
            get {
                return ResourceManager.GetString("Error122", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Command length not correct.
        /// </summary>
        internal static string Error123 {
            get {
                return ResourceManager.GetString("Error123", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Length of parameter data out of range.
        /// </summary>
        internal static string Error124 {
            get {
                return ResourceManager.GetString("Error124", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Unknown command.
        /// </summary>
        internal static string Error125 {
            get {
                return ResourceManager.GetString("Error125", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Draw box opened.
        /// </summary>
        internal static string Error126 {
            get {
                return ResourceManager.GetString("Error126", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Invalid character for command.
        /// </summary>
        internal static string Error127 {
            get {
                return ResourceManager.GetString("Error127", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Overflow of command buffer.
        /// </summary>
        internal static string Error128 {
            get {
                return ResourceManager.GetString("Error128", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на No input and command string cleared.
        /// </summary>
        internal static string Error129 {
            get {
                return ResourceManager.GetString("Error129", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Next parameter value less than minimum value.
        /// </summary>
        internal static string Error13 {
            get {
                return ResourceManager.GetString("Error13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на No paper: not able to exit from paper.
        /// </summary>
        internal static string Error130 {
            get {
                return ResourceManager.GetString("Error130", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Communication charge is low: state of the A.C. is low.
        /// </summary>
        internal static string Error131 {
            get {
                return ResourceManager.GetString("Error131", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Real time shock has identified power off: not fiscal mode.
        /// </summary>
        internal static string Error132 {
            get {
                return ResourceManager.GetString("Error132", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Service mode: service index &gt;= 0.
        /// </summary>
        internal static string Error133 {
            get {
                return ResourceManager.GetString("Error133", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Error while printing.
        /// </summary>
        internal static string Error134 {
            get {
                return ResourceManager.GetString("Error134", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Overflow by the sum of an operator (bill) in cash by sale or purchase.
        /// </summary>
        internal static string Error135 {
            get {
                return ResourceManager.GetString("Error135", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Overflow by the sum of an operator (bill) in cash on spending or returns.
        /// </summary>
        internal static string Error136 {
            get {
                return ResourceManager.GetString("Error136", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Not all commands could be printed.
        /// </summary>
        internal static string Error139 {
            get {
                return ResourceManager.GetString("Error139", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Next value is out of range.
        /// </summary>
        internal static string Error14 {
            get {
                return ResourceManager.GetString("Error14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Overflow by the sum of purchases.
        /// </summary>
        internal static string Error140 {
            get {
                return ResourceManager.GetString("Error140", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Overflow by the sum of sales.
        /// </summary>
        internal static string Error141 {
            get {
                return ResourceManager.GetString("Error141", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Overflow by the sum of notice for the magazine.
        /// </summary>
        internal static string Error142 {
            get {
                return ResourceManager.GetString("Error142", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Fiscal memory failure.
        /// </summary>
        internal static string Error145 {
            get {
                return ResourceManager.GetString("Error145", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Fiscal memory overflow.
        /// </summary>
        internal static string Error146 {
            get {
                return ResourceManager.GetString("Error146", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Electronic journal overflow.
        /// </summary>
        internal static string Error147 {
            get {
                return ResourceManager.GetString("Error147", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Block of scales elements by service password.
        /// </summary>
        internal static string Error148 {
            get {
                return ResourceManager.GetString("Error148", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Time for reregistration is out.
        /// </summary>
        internal static string Error149 {
            get {
                return ResourceManager.GetString("Error149", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Wrong code of currency.
        /// </summary>
        internal static string Error15 {
            get {
                return ResourceManager.GetString("Error15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Mode is time for reregistration.
        /// </summary>
        internal static string Error150 {
            get {
                return ResourceManager.GetString("Error150", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Unanswer is not necessary.
        /// </summary>
        internal static string Error151 {
            get {
                return ResourceManager.GetString("Error151", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Calculate not able to fulfill.
        /// </summary>
        internal static string Error152 {
            get {
                return ResourceManager.GetString("Error152", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Calculate can&apos;t fulfill.
        /// </summary>
        internal static string Error153 {
            get {
                return ResourceManager.GetString("Error153", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Authentication scales invalid.
        /// </summary>
        internal static string Error16 {
            get {
                return ResourceManager.GetString("Error16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на CLRC error.
        /// </summary>
        internal static string Error161 {
            get {
                return ResourceManager.GetString("Error161", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Transfer is error.
        /// </summary>
        internal static string Error162 {
            get {
                return ResourceManager.GetString("Error162", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Unable to count.
        /// </summary>
        internal static string Error163 {
            get {
                return ResourceManager.GetString("Error163", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Overlap.
        /// </summary>
        internal static string Error164 {
            get {
                return ResourceManager.GetString("Error164", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Descriptor error.
        /// </summary>
        internal static string Error165 {
            get {
                return ResourceManager.GetString("Error165", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Buffer CLR is overflow.
        /// </summary>
        internal static string Error166 {
            get {
                return ResourceManager.GetString("Error166", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Cannot get FIPP.
        /// </summary>
        internal static string Error167 {
            get {
                return ResourceManager.GetString("Error167", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Cannot cut the CLR.
        /// </summary>
        internal static string Error168 {
            get {
                return ResourceManager.GetString("Error168", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Printing subsystem scales fatal failures.
        /// </summary>
        internal static string Error169 {
            get {
                return ResourceManager.GetString("Error169", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на CLR access error.
        /// </summary>
        internal static string Error17 {
            get {
                return ResourceManager.GetString("Error17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Cannot cut the CLR.А.
        /// </summary>
        internal static string Error170 {
            get {
                return ResourceManager.GetString("Error170", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Check paper almost ended.
        /// </summary>
        internal static string Error18 {
            get {
                return ResourceManager.GetString("Error18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Invalid line number.
        /// </summary>
        internal static string Error180 {
            get {
                return ResourceManager.GetString("Error180", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Invalid font.
        /// </summary>
        internal static string Error181 {
            get {
                return ResourceManager.GetString("Error181", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Invalid interline spacing.
        /// </summary>
        internal static string Error182 {
            get {
                return ResourceManager.GetString("Error182", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Invalid search area.
        /// </summary>
        internal static string Error183 {
            get {
                return ResourceManager.GetString("Error183", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Exceeding the number of assigned VAT groups.
        /// </summary>
        internal static string Error184 {
            get {
                return ResourceManager.GetString("Error184", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Non-zero sales for the goods of the group for rent for the day.
        /// </summary>
        internal static string Error185 {
            get {
                return ResourceManager.GetString("Error185", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на "Closed" Fiscal storage.
        /// </summary>
        internal static string Error186 {
            get {
                return ResourceManager.GetString("Error186", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Check paper absent.
        /// </summary>
        internal static string Error19 {
            get {
                return ResourceManager.GetString("Error19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Number &lt;= 0.
        /// </summary>
        internal static string Error2 {
            get {
                return ResourceManager.GetString("Error2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Settlement.
        /// </summary>
        internal static string Error20 {
            get {
                return ResourceManager.GetString("Error20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Exceeding the data type.
        /// </summary>
        internal static string Error3 {
            get {
                return ResourceManager.GetString("Error3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Failure of format.
        /// </summary>
        internal static string Error4 {
            get {
                return ResourceManager.GetString("Error4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Cannot cut the CLR.
        /// </summary>
        internal static string Error5 {
            get {
                return ResourceManager.GetString("Error5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Next value of the parameter does not correspond to the parameters of the current counter.
        /// </summary>
        internal static string Error6 {
            get {
                return ResourceManager.GetString("Error6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Notice: NVRAM is out from battery (param 62,Series 5).
        /// </summary>
        internal static string Error9 {
            get {
                return ResourceManager.GetString("Error9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на No errors.
        /// </summary>
        internal static string ErrorNone {
            get {
                return ResourceManager.GetString("ErrorNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Управление потоком: программное, аппаратное.
        /// </summary>
        internal static string FlowControlDescription {
            get {
                return ResourceManager.GetString("FlowControlDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на No connect to scale.
        /// </summary>
        internal static string NoConnect {
            get {
                return ResourceManager.GetString("NoConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Проверка четности: четная, нечетная, отсутствует, маркер, пространство.
        /// </summary>
        internal static string ParityDescription {
            get {
                return ResourceManager.GetString("ParityDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Wrong port type for Shtrih scale.
        /// </summary>
        internal static string PortTypeCorrupt {
            get {
                return ResourceManager.GetString("PortTypeCorrupt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Доступность: килограммы, граммы.
        /// </summary>
        internal static string Precision {
            get {
                return ResourceManager.GetString("Precision", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Packet recived, but response denided.
        /// </summary>
        internal static string RecivedDenided {
            get {
                return ResourceManager.GetString("RecivedDenided", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Recived packet is not corrected.
        /// </summary>
        internal static string RecivedNotCorrectPacket {
            get {
                return ResourceManager.GetString("RecivedNotCorrectPacket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ш-ККТ 1.3.
        /// </summary>
        internal static string ShtrihScale13FriendlyName {
            get {
                return ResourceManager.GetString("ShtrihScale13FriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Штрих-сканер в режиме взвешивания.
        /// </summary>
        internal static string ShtrihScaleInputFriendlyName {
            get {
                return ResourceManager.GetString("ShtrihScaleInputFriendlyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Стоповые биты: нет, количество бит.
        /// </summary>
        internal static string StopBitsDescription {
            get {
                return ResourceManager.GetString("StopBitsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Unknown error.
        /// </summary>
        internal static string UnknownError {
            get {
                return ResourceManager.GetString("UnknownError", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
