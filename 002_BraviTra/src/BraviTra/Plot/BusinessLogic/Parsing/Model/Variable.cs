using System;
using System.Reflection;
using BraviTra.Plot.BusinessLogic.Parsing.Enums;
using BraviTra.Plot.Common.Attributes;
using BraviTra.Plot.Common.Extensions;
using BraviTra.Plot.Common.Math;
using log4net;

namespace BraviTra.Plot.BusinessLogic.Parsing.Model
{
    [Vb6Reference("VariableT")]
    class Variable
    {
        #region Constructors

        [Vb6Reference("Parser.InitVar")]
        public Variable(VariableType variableType)
        {
            SetToDefaultValues(variableType);
        }

        public Variable(Variable source)
        {
            StringValue = source.StringValue;
            NumberValue = source.NumberValue;
            AssignLock = source.AssignLock;
            ListIndex = source.ListIndex;
            Name = source.Name;
            Precision = source.Precision;
            RequestPromptText = source.RequestPromptText;
            Type = source.Type;
            State = source.State;
        }

        #endregion

        #region Properties

        public string Name
        { get; set; }

        [Vb6Reference("VState")]
        public VariableState State
        { get; set; }

        public bool AssignLock
        { get; set; }

        [Vb6Reference("IVType")]
        public VariableType Type
        { get; set; }

        [Vb6Reference("IListNr")]
        public int ListIndex
        { get; set; }

        [Vb6Reference("IPrompt")]
        public string RequestPromptText
        { get; set; }

        [Vb6Reference("NrValue")]
        public double? NumberValue
        { get; set; }

        [Vb6Reference("NrPrec")]
        public int Precision
        { get; set; }

        [Vb6Reference("StrValue")]
        public string StringValue
        { get; set; }

        #endregion

        #region Public Methods

        [Vb6Reference("Parser.InitVar")]
        public void SetToDefaultValues(VariableType variableType)
        {
            Name = string.Empty;
            State = VariableState.Modify;
            Type = variableType;
            ListIndex = -1;
            RequestPromptText = string.Empty;
            NumberValue = 0d;
            Precision = 0;
            StringValue = string.Empty;
        }

        public bool TrySetValues(string name, VariableState variableState, string stringValue)
        {
            if (Type != VariableType.String)
            {
                return false;
            }

            Name = name;
            State = variableState;
            StringValue = stringValue;

            return true;
        }

        public bool TrySetValues(string name, VariableState variableState, double? numberValue, int precision)
        {
            if (Type != VariableType.NumberType)
            {
                return false;
            }

            Name = name;
            State = variableState;
            NumberValue = numberValue;
            Precision = precision;

            return true;
        }

        [Vb6Reference("Parser.ConvertVar")]
        public bool ConvertTo(VariableType variableType, ref ErrorCode error)
        {
            if (error == ErrorCode.Ok)
            {
                if (State == VariableState.Input)
                {
                    error = ErrorCode.InputVariableUndefined;
                }
                else if (variableType != Type)
                {
                    if (variableType == VariableType.NumberType)
                    {
                        if (Type == VariableType.String)
                        {
                            ConvertStringToNumericalVariable(ref error);
                        }
                        else
                        {
                            error = ErrorCode.UnknownType;
                        }
                    }
                    else if (variableType == VariableType.String)
                    {
                        if (Type == VariableType.NumberType)
                        {
                            ConvertNumericalToStringVariable(ref error);
                        }
                        else
                        {
                            error = ErrorCode.UnknownType;
                        }
                    }
                    else
                    {
                        error = ErrorCode.UnknownType;
                    }
                }
            }

            return error == ErrorCode.Ok;
        }

        [Vb6Reference("Parser.ConvertVar")]
        private void ConvertNumericalToStringVariable(ref ErrorCode error)
        {
            var numValue = NumberValue.Value;
            var numPrecision = Precision;

            Type = VariableType.String;

            try
            {
                StringValue = Vb6Math.Round(numValue, numPrecision).ToString();
            }
            catch (Exception exception)
            {
                Log.Warn($"Failed to convert a number {numValue} / {numPrecision} to a string value. Error: {exception}");

                Type = VariableType.NumberType;
                NumberValue = numValue;
                Precision = numPrecision;
                error = ErrorCode.Conversion;
            }
        }

        [Vb6Reference("Parser.ConvertVar")]
        private void ConvertStringToNumericalVariable(ref ErrorCode error)
        {
            var isRealString = false;
            var numValue = StringValue.StringToReal(ref isRealString);

            int numPrecision;
            if (isRealString)
            {
                var index = StringValue.LastIndexOf(".", StringComparison.Ordinal);
                if (index >= 0)
                {
                    numPrecision = StringValue.Length - index - 1;
                }
                else
                {
                    numPrecision = 0;
                }

                Type = VariableType.NumberType;
                NumberValue = numValue;
                Precision = numPrecision;
            }
            else
            {
                error = ErrorCode.Conversion;
            }
        }

        #endregion Public Methods

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
