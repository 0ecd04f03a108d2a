// Stand-in for the host's SDK: the remote-call (RPC) manager (Perception.RPC_Callback). A part
// registers a handler under its topic; a call names the topic, a method and one argument. The
// manager calls the handler's method of that name carrying [RPCGenericAttribute] by reflection:
// a Set method gets the argument converted to its parameter type, a Get method's out value is
// returned as text (invariant culture).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace Perception.RPC_Callback
{
    public enum RPC_CallbackResult { RPC_OK, RPC_INVALID_METHOD_OR_PARAMETERS, RPC_UNKNOWN_TOPIC }

    public enum RPCMethodType { Get, Set }

    /// <summary>Marks a handler method callable by name.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class RPCGenericAttribute : Attribute
    {
        public RPCGenericAttribute(RPCMethodType type) { Type = type; }
        public RPCMethodType Type { get; }
    }

    public interface IRPC_GenericCallbackHandler
    {
        string Topic { get; }
        RPC_CallbackResult ExecuteCommand(string item, string command);
        RPC_CallbackResult ExecuteRequest(string item, string request, out string result);
        IRPC_GenericCallbackHandler GetItem(string item);
    }

    public interface IRPC_GenericCallbackManager
    {
        bool RegisterHandler(IRPC_GenericCallbackHandler handler);
        void UnregisterHandler(IRPC_GenericCallbackHandler handler);
    }

    public interface IRPC_CallbackManager
    {
        /// <summary>Calls method of the handler registered for topic; result holds a Get method's value.</summary>
        RPC_CallbackResult Call(string topic, string method, string argument, out string result);
    }

    /// <summary>The handlers by topic (the last registration of a topic wins).</summary>
    public class RPC_CallbackManager : IRPC_CallbackManager, IRPC_GenericCallbackManager
    {
        private readonly Dictionary<string, IRPC_GenericCallbackHandler> m_Handlers = new Dictionary<string, IRPC_GenericCallbackHandler>(StringComparer.OrdinalIgnoreCase);

        public bool RegisterHandler(IRPC_GenericCallbackHandler handler)
        {
            lock (m_Handlers) m_Handlers[handler.Topic] = handler;
            return true;
        }

        public void UnregisterHandler(IRPC_GenericCallbackHandler handler)
        {
            lock (m_Handlers)
                if (m_Handlers.TryGetValue(handler.Topic, out IRPC_GenericCallbackHandler h) && h == handler) m_Handlers.Remove(handler.Topic);
        }

        /// <summary>The registered topics.</summary>
        public string[] Topics { get { lock (m_Handlers) return new List<string>(m_Handlers.Keys).ToArray(); } }

        public RPC_CallbackResult Call(string topic, string method, string argument, out string result)
        {
            result = string.Empty;
            IRPC_GenericCallbackHandler handler;
            lock (m_Handlers)
                if (topic == null || !m_Handlers.TryGetValue(topic, out handler)) return RPC_CallbackResult.RPC_UNKNOWN_TOPIC;
            foreach (MethodInfo m in handler.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (m.Name != method || m.GetCustomAttribute<RPCGenericAttribute>() == null) continue;
                ParameterInfo[] p = m.GetParameters();
                if (p.Length > 1) continue;
                object[] args = new object[p.Length];
                try
                {
                    if (p.Length == 1 && !p[0].IsOut)
                        args[0] = Convert.ChangeType(argument, p[0].ParameterType, CultureInfo.InvariantCulture);
                    m.Invoke(handler, args);
                }
                catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
                {
                    return RPC_CallbackResult.RPC_INVALID_METHOD_OR_PARAMETERS;
                }
                if (p.Length == 1 && p[0].IsOut) result = Convert.ToString(args[0], CultureInfo.InvariantCulture);
                return RPC_CallbackResult.RPC_OK;
            }
            return RPC_CallbackResult.RPC_INVALID_METHOD_OR_PARAMETERS;
        }
    }
}
