// The host's part: a console program that runs a Lua script against the real components, as the agent system
// would, then quits as Unity does.
using System;
using System.Threading;
using AgentSystem;
using ASETool;
using NLua;

namespace Example
{
    class Program
    {
        readonly Lua lua = new Lua();

        /// <summary>Makes AgentSystemExtension.AgentComponent_name, owned by an agent with a new Lua table.</summary>
        public object NewComponent(string name)
        {
            var type = Type.GetType("AgentSystemExtension.AgentComponent_" + name + ", TellaTor", true);
            var component = (AgentComponentBase)Activator.CreateInstance(type, true);
            component.Owner = new Agent { insTable = (LuaTable)lua.DoString("return {}")[0] };
            return component;
        }

        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- <script.lua> [seconds]");
                return 2;
            }
            double seconds = args.Length > 1 ? double.Parse(args[1]) : 1;
            var program = new Program();
            program.lua.RegisterFunction("newComponent", program, typeof(Program).GetMethod(nameof(NewComponent)));
            program.lua.DoFile(args[0]);
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (clock.Elapsed.TotalSeconds < seconds)
            {
                Loom.Update();
                Thread.Sleep(20);
            }
            Loom.Update();
            UnityEngine.Application.Quit();
            return 0;
        }
    }
}
