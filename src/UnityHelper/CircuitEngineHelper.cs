/*
 * Stops the circuit simulation and logs a message when its Unity GameObject is destroyed.
 */
using ASETool;
using Nd.Lab.CircuitSDK;
using UnityEngine;

namespace TellaTor.UnityHelper
{
    class CircuitEngineHelper : MonoBehaviour
    {
        private void OnDestroy()
        {
            ColoredLogger.LogInfo(Color.yellow, ">>>>>>CircuitEngine Stop<<<<<<");
            CircuitManager.singleton.StopSimulate();
        }
    }
}
