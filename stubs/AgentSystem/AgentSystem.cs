// Plain stand-in for the agent system host (AgentSystem, AgentAttributeInCSharp): the base of the components
// that Lua scripts get, with the owning agent's Lua table, and the attributes that mark what Lua may call.
using System;
using NLua;

namespace AgentSystem
{
    public class Agent
    {
        /// <summary>The agent's own Lua table, handed to callbacks as their first argument.</summary>
        public LuaTable insTable;
    }

    public class AgentComponentBase
    {
        public Agent Owner { get; set; }
    }
}

namespace AgentAttributeInCSharp
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AgentAttriInPropertyAttribute : Attribute
    {
        public bool isreplicate;
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class AgentAttriInFunctionAttribute : Attribute
    {
    }
}
