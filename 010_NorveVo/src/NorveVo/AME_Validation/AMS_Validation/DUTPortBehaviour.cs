/*
 * Records the device under test's data role, power role, VCONN-source flag and EPR contract status
 * as PowerDataRoles snapshots keyed by global message index. AddDUTPortBehaviourToDict stores one
 * snapshot per index. GetDUTRoleForCurrentIndex returns the snapshot in effect at a given index by
 * scanning the dictionary. A separate default data and power role is kept through
 * UpdateDUTDefaultState; the lookup does not consult it.
 */
using System;
using System.Collections.Generic;
using AppFrameWork;
using SelvaDex;


namespace NorveVo.AMS_validation
{
    public class PowerDataRoles
    {
        private PD_PORT_Type _DataRole_DUT;
        private Port_Power_Role _PowerRole_DUT;
        private EPR_Contract_Status _EPRContract_Status;
        private bool _IsVconnSource;
        /// <summary>
        /// A fresh instance has both roles NONE, VCONN source false and EPR_NONE; the lookup
        /// returns one of these when no snapshot applies.
        /// </summary>
        public PowerDataRoles()
        {
            _IsVconnSource = false;
            _DataRole_DUT = PD_PORT_Type.NONE;
            _PowerRole_DUT = Port_Power_Role.NONE;
            _EPRContract_Status = EPR_Contract_Status.EPR_NONE;
        }
        public PD_PORT_Type DataRole_DUT => _DataRole_DUT;
        public Port_Power_Role PowerRole_DUT => _PowerRole_DUT;
        public EPR_Contract_Status EPRContractStatus => _EPRContract_Status;
        public bool IsVconnSource => _IsVconnSource;
        public void UpdatePowerDataRole(PD_PORT_Type DataRole_DUT, Port_Power_Role PowerRole_DUT, bool isVconnSrc, EPR_Contract_Status EPR_ContractStatus = EPR_Contract_Status.EPR_NONE)
        {
            this._DataRole_DUT = DataRole_DUT;
            this._PowerRole_DUT = PowerRole_DUT;
            this._IsVconnSource = isVconnSrc;
            this._EPRContract_Status = EPR_ContractStatus;
        }

        public override string ToString()
        {
            return $"{this.DataRole_DUT} {this.PowerRole_DUT} IsVCSrc: {this.IsVconnSource} EPRState: {this.EPRContractStatus}";
        }
    }

    public class DUTPortBehaviour
    {
        public Dictionary<int, PowerDataRoles> DictDUTDetails { get; private set; }

        private PD_PORT_Type DUTDefDataRole;
        private Port_Power_Role DUTDefPowerRole;


        public DUTPortBehaviour()
        {
            DictDUTDetails = new Dictionary<int, PowerDataRoles>();
            DUTDefDataRole = PD_PORT_Type.NONE;
            DUTDefPowerRole = Port_Power_Role.NONE;
        }
        public Dictionary<int, PowerDataRoles> GetDUTDetails => DictDUTDetails;
        public PD_PORT_Type DUTDataRole => DUTDefDataRole;
        public Port_Power_Role DUTPowerRole => DUTDefPowerRole;
        /// <summary>
        /// The first snapshot for an index wins; a second one for the same index is dropped and
        /// only logged.
        /// </summary>
        public void AddDUTPortBehaviourToDict(int iGlobalActualInd, PowerDataRoles role)
        {
            if (!DictDUTDetails.ContainsKey(iGlobalActualInd))
            {
                DictDUTDetails.Add(iGlobalActualInd, role);
               FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, $"DUT Behaviour -- Index: {iGlobalActualInd}, ROLE: {role.EPRContractStatus} DataRole_DUT: {role.DataRole_DUT} IsVconnSource: {role.IsVconnSource} PowerRole_DUT: {role.PowerRole_DUT}");
            }
            else
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "PDMER -- AddDUTPortBehaviourToDict");
            }
        }

        public void UpdateDUTDefaultState(PD_PORT_Type data, Port_Power_Role pow)
        {
            DUTDefPowerRole = pow;
            DUTDefDataRole = data;
        }
        /// <summary>
        /// Walks entries in the dictionary's enumeration order, keeping the last one whose key is
        /// at most globalIndex and stopping at the first larger key, so the result assumes
        /// snapshots were added in ascending index order. Example: keys 10, 25, 40 and index 30
        /// give the snapshot at 25; index 5 gives a new default PowerDataRoles.
        /// </summary>
        public void GetDUTRoleForCurrentIndex(int globalIndex, out PowerDataRoles role)
        {
            role = new PowerDataRoles();
            try
            {
                foreach (KeyValuePair<int, PowerDataRoles> kvp in DictDUTDetails)
                {
                    if (kvp.Key <= globalIndex)
                        role = kvp.Value;
                    else
                        break;
                }
            }
            catch(Exception e) 
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "PDStateMachine -> GetDUTRoleForCurrentIndex " + e.ToString());
            }
            
        }
    }
}
