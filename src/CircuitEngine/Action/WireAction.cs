/*
 * Exposes a WireComponent's current and AC state as read-only keyed values; both read 0 or false
 * until BindComponent finds a wire under the given ID and calls BindEngineUpdateEvent.
 */
using ASETool;
using Autofac;
using Nd.Lab.CircuitSDK;
using Nd.Lab.CircuitSDK.Components;
using Nd.Lab.CircuitSDK.Core;
using Nd.Lab.CircuitSDK.Core.Devices;
using Nd.Lab.CircuitSDK.Models;
using System;
using UnityEngine;

namespace TellaTor
{
    [Autofac.Register(Singleton = false)]
    class WireAction : BaseCircuitAction, IWireAction
    {
        WireComponent wire;
        [KVC("Current",KVCAttribute.KVCType.Double)]
        public double Current {
            get
            {
                if (wire != null)
                    return wire.Current;
                return 0;
            }
        }
        [KVC("IsAC",KVCAttribute.KVCType.Double)]
        public bool IsAC {
            get
            {
                if (wire != null)
                    return wire.IsAC;
                return false;
            }
        }

        /// <summary>
        /// The typed field and the inherited component are set together, and an ID that does not
        /// resolve to a wire returns false without changing either.
        /// </summary>
        public override bool BindComponent(string componentId)
        {
            var component = circuit.GetComponentById(componentId) as WireComponent;
            if (component != null)
            {
                this.component = component;
                wire = component;
                BindEngineUpdateEvent();
                return true;
            }
            return false;

        }
    }
}
