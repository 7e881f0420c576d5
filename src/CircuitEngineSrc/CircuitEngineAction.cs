/*
 * Starts the shared circuit simulation when the instance is constructed and gives callers
 * string-based operations for creating and destroying components and for linking their ports. The
 * constructor runs in a fixed order: start the simulation, initialize Loom, then create a
 * persistent Unity object carrying CircuitEngineHelper. Each operation forwards to CircuitManager
 * and logs success or failure, and port IDs arrive as strings that are parsed to ints before the
 * call.
 */
using ASETool;
using Autofac;
using Nd.Lab.CircuitSDK;
using System;
using UnityEngine;

namespace TellaTor
{
    [RegisterAttribute(Singleton = true)]
    class CircuitEngineAction : ICircuitEngineAction
    {
        private readonly CircuitManager circuit = CircuitManager.singleton;
        public CircuitEngineAction()
        {
            ColoredLogger.LogInfo(Color.yellow, ">>>>>>CircuitEngine Start<<<<<<");
            // The cast to double comes first, so the chain 1/5 = 0.2, /1000 = 0.0002, /4 = 0.00005
            // is done in floating point; with plain int division the first argument would be 0.
            circuit.StartSimulate((double)1/5/1000/4, 0);
            Loom.Initialize();
            InitCircuitEngineHelper();
        }

        void InitCircuitEngineHelper()
        {
            GameObject engineObj = new GameObject("CircuitEngine");
            engineObj.AddComponent<UnityHelper.CircuitEngineHelper>();
            // DontDestroyOnLoad keeps the helper object alive across Unity scene loads instead of
            // letting it be destroyed with the scene.
            GameObject.DontDestroyOnLoad(engineObj);
        }

        /// <summary>
        /// 创建元件
        /// </summary>
        public string CreateCircuitComponent(int compType)
        {
            // The int is cast without a range check, so a value with no enum member is still
            // passed to CreateComponent, and Enum.GetName then yields null for the log.
            CircuitComponentType type = (CircuitComponentType)compType;
            var comp = circuit.CreateComponent(type);
            if (comp != null)
            {
                ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>>  CreateComponent Type = {0}  ID = {1}", Enum.GetName(typeof(CircuitComponentType), type), comp.CompId);
                return comp.CompId;
            }
            ColoredLogger.LogError(Color.yellow, "CircuitEngine ===>>>  CreateComponent Failed Type = {0}", Enum.GetName(typeof(CircuitComponentType), type));
            // An empty string tells the caller that creation failed; no exception is thrown.
            return "";
        }

        /// <summary>
        /// 销毁元件
        /// </summary>
        public bool DestroyCircuitComponent(string compId)
        {
            bool destroyed = circuit.DestroyComponent(compId);
            if (destroyed)
            {
                ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>>  DestroyComponent ID = {0} Success", compId);
            }
            else
            {
                ColoredLogger.LogError(Color.yellow, "CircuitEngine ===>>>  DestroyComponent ID = {0} Failed", compId);
            }
            return destroyed;
        }

        public void AddLink(string linkID1, string linkPortID1, string linkID2, string linkPortID2)
        {
            // A port ID that is not an integer string makes int.Parse throw before the circuit is
            // touched; otherwise the result is only logged, not returned.
            if (circuit.AddLink(linkID1, int.Parse(linkPortID1), linkID2, int.Parse(linkPortID2)))
            {
                ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>>  AddLink Success {0}_{1} <<===>> {2}_{3}", linkID1, linkPortID1, linkID2, linkPortID2);
            }
            else
            {
                ColoredLogger.LogError(Color.yellow, "CircuitEngine ===>>>  AddLink Failed {0}_{1} <<===>> {2}_{3}", linkID1, linkPortID1, linkID2, linkPortID2);
            }
        }

        public void RemoveLink(string linkID1, string linkPortID1, string linkID2, string linkPortID2) {
            if (circuit.RemoveLink(linkID1, int.Parse(linkPortID1), linkID2, int.Parse(linkPortID2)))
            {
                ColoredLogger.LogDebug(Color.yellow, "CircuitEngine ===>>>  RemoveLink Success {0}_{1} <<===>> {2}_{3}", linkID1, linkPortID1, linkID2, linkPortID2);
            }
            else
            {
                ColoredLogger.LogError(Color.yellow, "CircuitEngine ===>>>  RemoveLink Failed {0}_{1} <<===>> {2}_{3}", linkID1, linkPortID1, linkID2, linkPortID2);
            }
        }

        public bool IsLink(string linkID1, string linkPortID1, string linkID2, string linkPortID2)
        {
            // Same parsing rule: a non-numeric port ID throws rather than returning false.
            return circuit.IsLink(linkID1, int.Parse(linkPortID1), linkID2, int.Parse(linkPortID2));
        }
    }
}
