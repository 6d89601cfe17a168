namespace QuaneRen.Devices.Scales.Shtrih.ShtrihV12
{
    /// <summary>
    /// Управляющие символы протокола
    /// </summary>
    public class Symbols
    {
        /// <summary>
        /// Protocol control bytes. STX opens every frame in both directions. A reply consisting of
        /// NAK alone is treated by the protocol class as a refusal of the request.
        /// </summary>
        public const byte ENQ = 5;
        /// <summary>
        /// ParsePacket rejects any reply whose first byte differs from this value, and DataForSend
        /// writes it as the first byte of every request.
        /// </summary>
        public const byte STX = 2;
        public const byte ACK = 6;
        /// <summary>
        /// Checked only when it is the sole byte of a datagram. A NAK byte inside a longer frame is
        /// ordinary data.
        /// </summary>
        public const byte NAK = 21;
    }
}

namespace QuaneRen.Devices.Scales.Shtrih
{
    /// <summary>
    /// Values are the device error codes read from byte 3 of a reply frame, so every member must
    /// fit in one byte. Numbering resumes after each explicit assignment, so the implicit members
    /// depend on their position: inserting a member before an implicit one shifts every later code
    /// in that run. Error166 is placed after Error170 but carries an explicit value, so it does not
    /// disturb the 167–170 run. Gaps in the numbering, such as 7–8 and 21–99, are codes without a
    /// member. GetErrorDescription maps them to the unknown-error text rather than failing. Adding
    /// a member here gives no readable message until it is also added to the description table in
    /// Packet.
    /// </summary>
    public enum Error : byte
    {
        /// <summary>
        /// Нет ошибки
        /// </summary>
        ErrorNone               =0,

        /// <summary>
        /// Сбой оперативной памяти процессора
        /// </summary>
        Error1,

        /// <summary>
        /// Ошибка четности памяти программ
        /// </summary>
        Error2,     

        /// <summary>
        ///  Ошибка сторожевого таймера
        /// </summary>
        Error3,     

        /// <summary>
        ///  Ошибка программы
        /// </summary>
        Error4,    

        /// <summary>
        ///  Переполнение аппаратного стека
        /// </summary>
        Error5 ,  

        /// <summary>
        /// Неверная команда
        /// </summary>
        Error6,

        /// <summary>
        ///  Неверная длина пакета
        /// </summary>
        Error9=9,

        /// <summary>
        ///  Неверный ввод данных
        /// </summary>
        Error10,

        /// <summary>
        /// Данные не доступны
        /// </summary>
        Error11,

        /// <summary>
        /// Неверный код счетчика
        /// </summary>
        Error12,

        /// <summary>
        ///  Выбранная линейка весов заблокирована
        /// </summary>
        Error13,

        /// <summary>
        ///  Переполнение внутренней очереди задач
        /// </summary>
        Error14,

        /// <summary>
        ///  Печать невозможна
        /// </summary>
        Error15,

        /// <summary>
        ///  Неверное значение параметра
        /// </summary>
        Error16,

        /// <summary>
        /// Закончился ввод кода товара
        /// </summary>
        Error17,

        /// <summary>
        ///  Неверный код счетчика
        /// </summary>
        Error18,

        /// <summary>
        /// Неверный тип данных
        /// </summary>
        Error19,

        /// <summary>
        /// Неверная дата
        /// </summary>
        Error20,

        /// <summary>
        /// Неверный код товара
        /// </summary>
        Error100=100,

        /// <summary>
        /// Недопустимый код товара
        /// </summary>
        Error101,         

        /// <summary>
        /// Неверный код сообщения
        /// </summary>
        Error102,         

        /// <summary>
        /// Неверный код дополнительного реквизита
        /// </summary>
        Error103,         

        /// <summary>
        /// Неверный тип поряка следования товаров
        /// </summary>
        Error104,         

        /// <summary>
        /// Неверное имя товара
        /// </summary>
        Error105,         

        /// <summary>
        /// Неверное имя сообщения
        /// </summary>
        Error106,         

        /// <summary>
        /// Неверное имя дополнительного реквизита
        /// </summary>
        Error107,       

        /// <summary>
        /// Неверный номер телефона
        /// </summary>
        Error108,    

        /// <summary>
        ///  Неверная дата
        /// </summary>
        Error109,     

        /// <summary>
        /// Неверный штрих-код
        /// </summary>
        Error110,    

        /// <summary>
        /// Неверный тип штрих-кода
        /// </summary>
        Error111,    

        /// <summary>
        /// Неверный код клавиши
        /// </summary>
        Error112,    

        /// <summary>
        /// Неверный формат строки
        /// </summary>
        Error113,     

        /// <summary>
        /// Неверное значение счетчика
        /// </summary>
        Error114,     

        /// <summary>
        /// Два и более строки мелкого шрифта
        /// </summary>
        Error115,
        /// <summary>
        /// Идет передача строк справок
        /// </summary>
        Error120=120,  

        /// <summary>
        /// Идет передача таблицы А
        /// </summary>
        Error121,   

        /// <summary>
        /// Идет передача таблицы Б
        /// </summary>
        Error122,  

        /// <summary>
        /// Идет передача таблицы И
        /// </summary>
        Error123,

        /// <summary>
        /// Идет передача таблицы К
        /// </summary>
        Error124,

        /// <summary>
        /// Идет передача таблицы ЛИС
        /// </summary>
        Error125,

        /// <summary>
        /// Идет передача таблицы НДС
        /// </summary>
        Error126,

        /// <summary>
        /// Идет передача таблицы горячих клавиш
        /// </summary>
        Error127,

        /// <summary>
        /// Нет передачи по каналу 2
        /// </summary>
        Error128,

        /// <summary>
        /// Идет выполнение внутренней задачи
        /// </summary>
        Error129,

        /// <summary>
        /// Не вызвано обращение к весам
        /// </summary>
        Error130,

        /// <summary>
        /// Закончилась пачка запросов
        /// </summary>
        Error131,

        /// <summary>
        /// Таблица горячих клавиш заполнена
        /// </summary>
        Error132,

        /// <summary>
        /// Неверный номер переменной
        /// </summary>
        Error133,

        /// <summary>
        /// Идет определение штрих-кода для печати на этикетке
        /// </summary>
        Error134,

        /// <summary>
        /// Не вызвано обращение к линейке весов
        /// </summary>
        Error135,

        /// <summary>
        /// Отказ в обращении к линейке весов
        /// </summary>
        Error136,

        /// <summary>
        /// Неверный номер секции
        /// </summary>
        Error139=139,

        /// <summary>
        /// Неверное значение параметра печати
        /// </summary>
        Error140,  

        /// <summary>
        /// Неверный код интерфейса
        /// </summary>
        Error141,

        /// <summary>
        /// Сетевой номер весов более 31
        /// </summary>
        Error142,

        /// <summary>
        /// Неверный код счетчика
        /// </summary>
        Error145=145,

        /// <summary>
        /// Формат строки превышает 32 символа
        /// </summary>
        Error146,     

        /// <summary>
        /// Неверный код символов в строке
        /// </summary>
        Error147,     

        /// <summary>
        /// Неверный номер группы товаров
        /// </summary>
        Error148,     

        /// <summary>
        /// Неверный код шрифта
        /// </summary>
        Error149,     

        /// <summary>
        /// Неверный формат позиции
        /// </summary>
        Error150,   

        /// <summary>
        /// Нет фона для печати
        /// </summary>
        Error151,    

        /// <summary>
        /// Не выбраны компоненты для вывода на товарную этикетку
        /// </summary>
        Error152,    

        /// <summary>
        /// Не выбраны компоненты этикетки
        /// </summary>
        Error153,    

        /// <summary>
        /// Отказ в записи таблицы А
        /// </summary>
        Error161=161,   

        /// <summary>
        /// Отказ в записи таблицы Б
        /// </summary>
        Error162,   

        /// <summary>
        /// Отказ в записи таблицы И
        /// </summary>
        Error163,   

        /// <summary>
        /// Отказ в записи таблицы К
        /// </summary>
        Error164,   

        /// <summary>
        /// Отказ в записи таблицы ЛИС
        /// </summary>
        Error165,   

        /// <summary>
        /// Отказ в записи таблицы НДС
        /// </summary>
        Error167=167,  

        /// <summary>
        /// Отказ в записи таблицы горячих клавиш
        /// </summary>
        Error168,    

        /// <summary>
        /// Ресурс перезаписи EEPROM исчерпан
        /// </summary>
        Error169,      

        /// <summary>
        /// Не хватает памяти веса для записи
        /// </summary>
        Error170,    

        /// <summary>
        /// Этикетка не готова
        /// </summary>
        Error166=166,   

        /// <summary>
        /// Весы на ЗТМ, команда запрещена
        /// </summary>
        Error180=180,  

        /// <summary>
        /// Устройство заблокировано, разблокируйте
        /// </summary>
        Error181,   

        /// <summary>
        /// Неверная контрольная сумма
        /// </summary>
        Error182,  

        /// <summary>
        /// Индексирование товаров
        /// </summary>
        Error183,

        /// <summary>
        /// Индексирование сетевых таблиц
        /// </summary>
        Error184,

        /// <summary>
        /// Индексирование справочников
        /// </summary>
        Error185,

        /// <summary>
        /// Индексирование блокнотов
        /// </summary>
        Error186,
    }
}
