/*
 * Reads and writes one named server parameter through the session's string RPCs. SETPAR sends the
 * name, the serialized value and the target; GETPAR sends the name and the target, and its reply
 * is passed to the serializer. The second class adds an instance string made by a mapper, so one
 * parameter can hold a separate value per instance, such as per print target. The serializer alone
 * decides the wire form of the value.
 */
namespace EvneZo.Parameters.VC
{
    #region Using Directives

    using EvneZo.Mapping;
    using EvneZo.Serialization;

    using CIA_CSS;

    #endregion

    public class ParameterSettingRepository<TParameter> : IParameterSettingRepository<TParameter>
    {
        #region Fields

        private readonly ICSS_Session _session;

        private readonly string _parameterName;

        private readonly ISerializer<TParameter> _serializer;

        #endregion

        #region Implementation of IParameterSettingRepository<TParameter>

        public void Set(ParameterTarget target, TParameter parameter)
        {
            // A null from Serialize is sent as "@". For example, a default-printer parameter with
            // no printer serializes to null, so "@" goes to the server.
            var args = new object[]
                           {
                               _parameterName,
                               _serializer.Serialize(parameter) ?? Constants.CLEAR_PARAMETER_VAL,
                               target.ToParameterString()
                           };
            // The string returned by SETPAR is ignored.
            _session.CallRPCStr(Constants.SET_XPAR_RPC, args);
        }

        public TParameter Get(ParameterTarget target)
        {
            var args = new object[]
                           {
                               _parameterName, target.ToParameterString()
                           };
            // Every reply goes straight to Deserialize, even an empty one, so each serializer
            // decides what an empty or unknown reply means. PrintPromptParameterSerializer, for
            // instance, leaves Prompt null.
            return _serializer.Deserialize(_session.CallRPCStr(Constants.GET_XPAR_RPC, args));
        }

        #endregion

        #region Constructors and Destructors

        public ParameterSettingRepository(ICSS_Session session, string parameterName,
                                          ISerializer<TParameter> serializer)
        {
            _session = session;
            _parameterName = parameterName;
            _serializer = serializer;
        }

        #endregion
    }

    public class ParameterSettingRepository<TParameter, TInstance> : IParameterSettingRepository<TParameter, TInstance>
    {
        #region Fields

        private readonly ICSS_Session _session;

        private readonly string _parameterName;

        private readonly ISerializer<TParameter> _serializer;

        private readonly IMapper<TInstance, string> _instToStringMapper;

        #endregion

        #region Implementation of IParameterSettingRepository<TParameter>

        /// <summary>
        /// In SETPAR the instance comes last, after the value and the target.
        /// </summary>
        public void Set(ParameterTarget target, TInstance instance, TParameter parameter)
        {
            // The mapper is called on every Set. A target with no mapping passes null as the
            // instance argument.
            var args = new object[]
                           {
                               _parameterName,
                               _serializer.Serialize(parameter) ?? Constants.CLEAR_PARAMETER_VAL,
                               target.ToParameterString(),
                               _instToStringMapper.Map(instance)
                           };
            _session.CallRPCStr(Constants.SET_XPAR_RPC, args);
        }

        public TParameter Get(ParameterTarget target, TInstance instance)
        {
            // Only this instance lookup sends the extra "B" argument; the single-value Get sends
            // two arguments.
            var args = new object[]
                           {
                               _parameterName, target.ToParameterString(), _instToStringMapper.Map(instance), Constants.BOTH_XPAR_FMT
                           };
            return _serializer.Deserialize(_session.CallRPCStr(Constants.GET_XPAR_RPC, args));
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// All four arguments are used unchecked: Set and Get call the session, the serializer and
        /// the mapper directly.
        /// </summary>
        public ParameterSettingRepository(ICSS_Session session, string parameterName,
                                          ISerializer<TParameter> serializer,
                                          IMapper<TInstance, string> instanceToStringMapper)
        {
            _session = session;
            _parameterName = parameterName;
            _serializer = serializer;
            _instToStringMapper = instanceToStringMapper;
        }

        #endregion
    }
}
