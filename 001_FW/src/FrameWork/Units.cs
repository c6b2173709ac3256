namespace AppFrameWork
{
    // Names other folders use are aliases of the members here. Their order is on purpose: it keeps ToString() on the original name (where such a name stands first, X then ORIGINAL = X, likewise).
    public enum Units
    {
        /// <summary>
        /// Base members have explicit values, so line order changes no number. Aliases share them:
        /// Hz, SI_Unit and BASE_UNIT are all 3.
        /// </summary>
        SI_Unit = BASE_UNIT,
        /// <summary>
        /// GIGA is 0, so an unassigned Units reads as GIGA.
        /// </summary>
        GIGA = 0,
        MEGA = 1,
        KILO = 2,
        BASE_UNIT = 3,
        SECONDS = 4,
        VOLTS = 5,
        mV = MILLI,
        MILLI = 6,
        K_Op = KILO,
        micro = MICRO,
        MICRO = 7,
        NANO = 8,
        PICO = 9,
        FEMTO = 10,
        THROUGPUT = 11,
        AMPERE = 12,
        WATT = 13,
        G_Op = GIGA,
        GHz = GIGA,
        u_Op = MICRO,
        M_Op = MEGA,
        S = SECONDS,
        kHz = KILO,
        Hz = BASE_UNIT,
        Volt = VOLTS,
        V = VOLTS,
        MHz = MEGA,
        m_Op = MILLI,
        uVolt = MICRO,
        n_Op = NANO,
        nVolt = NANO,
        p_Op = PICO,
        pVolt = PICO,
        f_Op = FEMTO,
        fVolt = FEMTO
    }
}
