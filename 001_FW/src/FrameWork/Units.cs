namespace AppFrameWork
{
    public enum Units
    {
        GIGA = 0,
        MEGA = 1,
        KILO = 2,
        BASE_UNIT = 3,
        SECONDS = 4,
        VOLTS = 5,
        MILLI = 6,
        MICRO = 7,
        NANO = 8,
        PICO = 9,
        FEMTO = 10,
        THROUGPUT = 11,
        AMPERE = 12,
        WATT = 13
    }
}
