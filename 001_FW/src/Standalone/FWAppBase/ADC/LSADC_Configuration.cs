/*
 * Sorts ADC channel enum values into lists grouped by port or by ADC, and merges those lists on
 * request. AddChannelConfiguration routes each LSADC_Channel through a switch into the Port A,
 * Port B or D+/D- list, AddChannelConfigurationSB keeps only LSADCChannel values 0 to 7, and
 * AddGen2ChannelConfiguration splits C2Gen2_LSADC_Channel values across three ADC lists. The
 * GetAll methods concatenate the related lists and remove duplicates with a HashSet, and Contains
 * searches that merged result. Adding appends without checking for duplicates, so merging is where
 * repeats collapse.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AppFrameWork
{
    public class LSADC_Configuration
    {

        /// <summary>
        /// Filled by AddChannelConfiguration; the same value can be appended more than once.
        /// </summary>
        private List<LSADC_Channel> m_PortA_Channels;
        private List<LSADC_Channel> m_PortB_Channels;
        /// <summary>
        /// Receives the D+/D- and P3 channels, the custom VBUS voltage, and PORTA_D_PLUS_CURRENT,
        /// which is also stored in the Port B list.
        /// </summary>
        private List<LSADC_Channel> m_PortA_Dp_Dm_Channels;

        /// <summary>
        /// Filled only by AddGen2ChannelConfiguration, one list for each ADC index in the name.
        /// </summary>
        private List<C2Gen2_LSADC_Channel> gen2_ADC0_Channels;
        private List<C2Gen2_LSADC_Channel> gen2_ADC1_Channels;
        private List<C2Gen2_LSADC_Channel> gen2_ADC2_Channels;
        /// <summary>
        /// Filled only by AddChannelConfigurationSB, with values 0 to 7.
        /// </summary>
        private List<LSADCChannel> PortChannels;



        /// <summary>
        /// These properties return the live lists, so a caller that adds to or removes from them
        /// changes this configuration directly.
        /// </summary>
        public List<LSADCChannel> Port_Channels
        {
            get { return PortChannels; }
        }

        public List<LSADC_Channel> PortA_Channels
        {
            get { return m_PortA_Channels; }
        }
        public List<LSADC_Channel> PortB_Channels
        {
            get { return m_PortB_Channels; }
        }
        public List<LSADC_Channel> Dp_Dm_Channels
        {
            get { return m_PortA_Dp_Dm_Channels; }
        }
        public List<C2Gen2_LSADC_Channel> Gen2_ADC0_Channels
        {
            get { return gen2_ADC0_Channels; }
        }
        public List<C2Gen2_LSADC_Channel> Gen2_ADC1_Channels
        {
            get { return gen2_ADC1_Channels; }
        }
        public List<C2Gen2_LSADC_Channel> Gen2_ADC2_Channels
        {
            get { return gen2_ADC2_Channels; }
        }


        /// <summary>
        /// Port A, Port B and D+/D- lists are passed through a HashSet, so a channel stored twice,
        /// such as PORTA_D_PLUS_CURRENT in both Port B and D+/D-, comes back once.
        /// </summary>
        public List<LSADC_Channel> GetAllChannels()
        {
            HashSet<LSADC_Channel> lstHashSet = null;
            try
            {
                var combined = new List<LSADC_Channel>();
                combined.AddRange(m_PortA_Channels);
                combined.AddRange(m_PortB_Channels);
                combined.AddRange(m_PortA_Dp_Dm_Channels);
                lstHashSet = new HashSet<LSADC_Channel>(combined);

            }
            catch (Exception) { }
            return lstHashSet.ToList();
        }

        /// <summary>
        /// Applies the same duplicate removal to the single LSADCChannel list.
        /// </summary>
        public List<LSADCChannel> GetAllChannelsSB()
        {
            HashSet<LSADCChannel> lstHashSet = null;
            try
            {
                var combined = new List<LSADCChannel>();
                combined.AddRange(PortChannels);
                lstHashSet = new HashSet<LSADCChannel>(combined);
            }
            catch (Exception) { }
            return lstHashSet.ToList();
        }

        /// <summary>
        /// Merges the three Gen2 ADC lists with the same duplicate removal; unlike the other two
        /// merges, a failure is logged with the method name.
        /// </summary>
        public List<C2Gen2_LSADC_Channel> GetAllGen2Channels()
        {
            HashSet<C2Gen2_LSADC_Channel> lstHashSet = null;
            try
            {
                var combined = new List<C2Gen2_LSADC_Channel>();
                combined.AddRange(gen2_ADC0_Channels);
                combined.AddRange(gen2_ADC1_Channels);
                combined.AddRange(gen2_ADC2_Channels);
                lstHashSet = new HashSet<C2Gen2_LSADC_Channel>(combined);

            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, System.Reflection.MethodBase.GetCurrentMethod().Name+ex);
            }
            return lstHashSet.ToList();
        }

        /// <summary>
        /// All seven lists start empty and are assigned only here, so the properties never return
        /// null.
        /// </summary>
        public LSADC_Configuration()
        {
            m_PortA_Channels = new List<LSADC_Channel>();
            m_PortB_Channels = new List<LSADC_Channel>();
            PortChannels = new List<LSADCChannel>();
            m_PortA_Dp_Dm_Channels = new List<LSADC_Channel>();
            gen2_ADC0_Channels = new List<C2Gen2_LSADC_Channel>();
            gen2_ADC1_Channels = new List<C2Gen2_LSADC_Channel>();
            gen2_ADC2_Channels = new List<C2Gen2_LSADC_Channel>();
        }

        /// <summary>
        /// Rebuilds the merged list on every call; an exception is logged and reported as false.
        /// </summary>
        public bool Contains(LSADC_Channel channel)
        {
            bool bContains = false;
            try
            {
                bContains = (GetAllChannels().Contains(channel));
            }
            catch (Exception e)
            {
                bContains = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Warning, "LSADC_Configuration-> Contains()" + e);
            }
            return bContains;
        }

        /// <summary>
        /// Forwards each item, in order, to the params overload.
        /// </summary>
        public void AddChannelConfiguration(List<LSADC_Channel> channelList)
        {

            foreach (var channel in channelList)
            {
                AddChannelConfiguration(channel);
            }
        }

        /// <summary>
        /// PortB_RES, PortB_TEST and PORTA_QC_D_PLUS_CURRENT_FUNC_TEST are dropped explicitly, and
        /// any value without a case is dropped by default.
        /// </summary>
        public void AddChannelConfiguration(params LSADC_Channel[] channelList)
        {

            foreach (var channel in channelList)
            {
                switch (channel)
                {
                    case LSADC_Channel.PortB_RES:
                        break;
                    case LSADC_Channel.PortB_TEST:
                        break;
                    case LSADC_Channel.PORTA_QC_D_PLUS_CURRENT_FUNC_TEST:
                        break;
                    case LSADC_Channel.PORTA_VBUS_VOLTAGE:
                    case LSADC_Channel.PORTA_VBUS_CURRENT:
                    case LSADC_Channel.PORTA_CC1_VOLTAGE:
                    case LSADC_Channel.PORTA_CC1_CURRENT:
                    case LSADC_Channel.PORTA_CC2_VOLTAGE:
                    case LSADC_Channel.PORTA_CC2_CURRENT:
                    case LSADC_Channel.PORTA_EXT_VBUS_SENSE_VOLTAGE:
                        m_PortA_Channels.Add(channel);
                        break;
                    case LSADC_Channel.PORTA_D_PLUS:
                    case LSADC_Channel.PORTA_D_MINUS:
                    case LSADC_Channel.P3_CH1:
                    case LSADC_Channel.P3_CH2:
                    case LSADC_Channel.P3_CH3:
                    case LSADC_Channel.P3_CH4:
                        m_PortA_Dp_Dm_Channels.Add(channel);
                        break;
                    // Unlike the plain PORTA_VBUS_VOLTAGE, which goes to the Port A list, this
                    // custom variant goes to the D+/D- list.
                    case LSADC_Channel.PORTA_VBUS_VOLTAGE_CUST:
                        m_PortA_Dp_Dm_Channels.Add(channel);
                        break;
                    // Stored in two lists; GetAllChannels collapses it back to a single entry.
                    case LSADC_Channel.PORTA_D_PLUS_CURRENT:
                        m_PortB_Channels.Add(channel);
                        m_PortA_Dp_Dm_Channels.Add(channel);
                        break;
                    case LSADC_Channel.PortB_VBUS_VOLTAGE:
                    case LSADC_Channel.PortB_VBUS_CURRENT:
                    case LSADC_Channel.PortB_CC1_VOLTAGE:
                    case LSADC_Channel.PortB_CC1_CURRENT:
                    case LSADC_Channel.PortB_CC2_VOLTAGE:
                    case LSADC_Channel.PortB_CC2_CURRENT:
                    case LSADC_Channel.PORTB_EXT_VBUS_SENSE_VOLTAGE:
                        m_PortB_Channels.Add(channel);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Forwards each item, in order, to the params overload.
        /// </summary>
        public void AddChannelConfigurationSB(List<LSADCChannel> channelList)
        {

            foreach (var channel in channelList)
            {
                AddChannelConfigurationSB(channel);
            }
        }

        public void AddChannelConfigurationSB(params LSADCChannel[] channelList)
        {

            // Casting to uint before comparing also rejects any negative enum value, since it
            // wraps to a number above 7; accepted values are appended without a duplicate check.
            foreach (var channel in channelList)
            {
                // Only the first eight channels belong to the port
                if ((uint)channel > 7u)
                    continue;
                Port_Channels.Add(channel);
            }
        }


        /// <summary>
        /// ADC0 takes the Port A voltages, the Port B currents and FREE_CHANNEL_1; ADC1 takes the
        /// mirror set (Port B voltages, Port A currents) plus PORTA_FUNC_OUT. ADC2 takes D+/D-, D+
        /// current, PORTB_MA_ADC, EXT_CONNECTOR and the three FREE_ADC values, and unlisted values
        /// are dropped.
        /// </summary>
        public void AddGen2ChannelConfiguration(params C2Gen2_LSADC_Channel[] gen2ChannelList)
        {

            foreach (var gen2Channel in gen2ChannelList)
            {
                switch (gen2Channel)
                {

                    case C2Gen2_LSADC_Channel.PORTA_VBUS_VOLTAGE:
                    case C2Gen2_LSADC_Channel.PortB_VBUS_CURRENT:
                    case C2Gen2_LSADC_Channel.PORTA_CC1_VOLTAGE:
                    case C2Gen2_LSADC_Channel.PortB_CC1_CURRENT:
                    case C2Gen2_LSADC_Channel.PORTA_CC2_VOLTAGE:
                    case C2Gen2_LSADC_Channel.PortB_CC2_CURRENT:
                    case C2Gen2_LSADC_Channel.PORTA_EXT_VBUS_SENSE_VOLTAGE:
                    case C2Gen2_LSADC_Channel.FREE_CHANNEL_1:
                        gen2_ADC0_Channels.Add(gen2Channel);
                        break;
                    case C2Gen2_LSADC_Channel.PortB_VBUS_VOLTAGE:
                    case C2Gen2_LSADC_Channel.PORTA_VBUS_CURRENT:
                    case C2Gen2_LSADC_Channel.PortB_CC1_VOLTAGE:
                    case C2Gen2_LSADC_Channel.PORTA_CC1_CURRENT:
                    case C2Gen2_LSADC_Channel.PortB_CC2_VOLTAGE:
                    case C2Gen2_LSADC_Channel.PORTA_CC2_CURRENT:
                    case C2Gen2_LSADC_Channel.PORTB_EXT_VBUS_SENSE_VOLTAGE:
                    case C2Gen2_LSADC_Channel.PORTA_FUNC_OUT:
                        gen2_ADC1_Channels.Add(gen2Channel);
                        break;
                    case C2Gen2_LSADC_Channel.PORTA_D_PLUS:
                    case C2Gen2_LSADC_Channel.PORTA_D_MINUS:
                    case C2Gen2_LSADC_Channel.PORTA_D_PLUS_CURRENT:
                    case C2Gen2_LSADC_Channel.PORTB_MA_ADC:
                    case C2Gen2_LSADC_Channel.EXT_CONNECTOR:
                    case C2Gen2_LSADC_Channel.FREE_ADC_1:
                    case C2Gen2_LSADC_Channel.FREE_ADC_2:
                    case C2Gen2_LSADC_Channel.FREE_ADC_3:
                        gen2_ADC2_Channels.Add(gen2Channel);
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
