namespace IRConvert
{
    public enum IRCodeTypes
    {
        /// <summary>
        /// Zero, so an unset field or default value reads as UNKNOWN.
        /// </summary>
        UNKNOWN = 0,
        SONY = 1,	//Sony (SIRC protocol)
        NEC16 = 2, //NEC-16
        NEC = 3, //NEC
        RC6 = 4, //Philips RC6
        RC5 = 5, //Philips RC5
        RC5X = 6, //Philips RC5X
        PIONEER = 7, //Pioneer
        PIONEER2 = 8, //Pioneer 2
        JVC = 9, //JVC infrared remote
        RC6A = 10 //Philips RC6A
    }
}
