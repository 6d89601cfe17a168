namespace QuaneRen.Devices.Scales.Shtrih.ShtrihV12
{
    /// <summary>
    /// Written as the single command byte at index 2 of a request frame and read back from the same
    /// position in the reply.
    /// </summary>
    internal enum Command : byte
    {
        /// <summary>
        /// Получить состояние канала весов
        /// </summary>
        GetScaleChanelState = 0x3a, 
        /// <summary>
        /// Удаление товара
        /// </summary>
        DeletePLU = 0x54,

        /// <summary>
        /// Записать товар
        /// </summary>
        WritePLU = 0x57,

        WriteETxt=0x52,

        WriteFastKey=0xb1,

        /// <summary>
        /// Количество строк расширенного текста 
        /// </summary>
        GetExtTextLineCount=0xd2,

        ClearNom=0x18,

        ClearReport=0x19,

        GetStatus = 0x12
    }
}
