using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using AgentSystem;
using AgentSystemExtension;
using ASETool;
using Nd.Lab.CircuitSDK;
using NLua;
using Xunit;

// the tests share CircuitManager.singleton and Loom's queue
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TellaTor.Tests
{
    /// <summary>
    /// Builds circuits through AgentComponent_CircuitEngine, as a Lua script does, and destroys them at the end.
    /// </summary>
    sealed class Lab : IDisposable
    {
        /// <summary>
        /// How long WaitFor polls before the test fails.
        /// </summary>
        static readonly TimeSpan Timeout = TimeSpan.FromSeconds(15);

        public readonly AgentComponent_CircuitEngine Engine = new AgentComponent_CircuitEngine();
        readonly List<string> made = new List<string>();

        public string Create(CircuitComponentType type)
        {
            var id = Engine.CreateCircuitComponent((int)type);
            // Every id is kept so that Dispose destroys all the components a test made.
            made.Add(id);
            return id;
        }

        /// <summary>A new component of the type, bound to a new agent component.</summary>
        public T Add<T>(CircuitComponentType type) where T : AgentComponent_BaseCircuitAction, new()
        {
            var action = new T();
            Assert.True(action.BindComponent(Create(type)));
            return action;
        }

        public void Link(string id1, int port1, string id2, int port2)
        {
            // The engine takes ports as strings, as a Lua script passes them.
            Engine.AddLink(id1, port1.ToString(), id2, port2.ToString());
        }

        /// <summary>A loop from the source's port 0 through each part, in at port 0 and out at port 1, back to the source's port 1.</summary>
        public void Loop(IBaseCircuitAction source, params IBaseCircuitAction[] parts)
        {
            var previous = source.ID;
            int port = 0;
            foreach (var part in parts)
            {
                Link(previous, port, part.ID, 0);
                previous = part.ID;
                // Only the source is left from port 0; each part is left from its port 1.
                port = 1;
            }
            Link(previous, 1, source.ID, 1);
        }

        /// <summary>A Lua function that keeps its arguments in the Lua table `calls`, and its agent's table `agent`.</summary>
        public static (Lua, LuaFunction, Agent) LuaCallback()
        {
            var lua = new Lua();
            lua.DoString("agent = {} calls = {} function changed(...) calls[#calls + 1] = {...} end");
            // The agent's table is the Lua table `agent`, so a script can compare a callback's
            // first argument with it.
            return (lua, lua.GetFunction("changed"), new Agent { insTable = (LuaTable)lua["agent"] });
        }

        public static void WaitFor(Func<bool> condition, string what)
        {
            Assert.True(Poll(condition, Timeout), "timed out waiting for " + what);
        }

        public static void WaitNear(Func<double> read, double expected, double tolerance = 1e-3)
        {
            WaitFor(() => Math.Abs(read() - expected) <= tolerance, "a value near " + expected + ", last " + read());
        }

        /// <summary>Whether the condition holds within the time.</summary>
        public static bool Poll(Func<bool> condition, TimeSpan within)
        {
            var clock = Stopwatch.StartNew();
            // The condition is checked before the clock, so one that already holds passes at once.
            // Otherwise it is checked every 5 ms until the time runs out.
            while (!condition())
            {
                if (clock.Elapsed > within) return false;
                Thread.Sleep(5);
            }
            return true;
        }

        public void Dispose()
        {
            foreach (var id in made)
            {
                Engine.DestroyCircuitComponent(id);
            }
            // Runs the main-thread queue now, so the callbacks this test queued don't reach the
            // next test, which shares Loom's queue.
            Loom.Update();
        }
    }
}
