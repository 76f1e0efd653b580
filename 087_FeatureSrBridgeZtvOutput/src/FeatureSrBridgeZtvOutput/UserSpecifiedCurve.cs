/*
 * Represents one point of a user-specified curve as a Parameter made of two byte children: a dim
 * level with limits 1 to 100, and an output voltage with limits 0 to 100. Both children are
 * registered in a name-keyed map, and validity, equality, clipping, validation and serialization
 * all work by walking that map. Each constructor ends with one call to the parameterless
 * Initialize. That call fills the map and subscribes to the children, so a change in either child
 * is raised again as a change of the whole point.
 */
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Utility;

namespace FeatureSrBridgeZtvOutput
{
    /// <summary>
    /// 指定カーブの親クラスにしようと思っていましたが、継承の実装を行うより今数を増やしたほうが簡単に見えたので
    /// 暫定実装として、Dictionaryを作成して相変わらず専用コードを叩いています。
    /// このクラスの外では、ListにUserSpecifiedCurveのインスタンス増やすだけです。
    /// </summary>
    public class UserSpecifiedCurve : Parameter, IComparable
    {
        private const byte DIMLEVEL_MIN = 1;
        private const byte DIMLEVEL_MAX = 100;
        private const byte OUTPUT_VOLTAGE_MIN = 0;
        private const byte OUTPUT_VOLTAGE_MAX = 100;
        private const double OUTPUT_VOLTAGE_MULTIPLY_FACTOR = 0.1;
        /// <summary>
        /// Name-keyed registry of the children. It stays empty until Initialize() runs, and a
        /// second Initialize() would throw on the duplicate keys.
        /// </summary>
        private readonly Dictionary<string, Parameter> _parameters = new Dictionary<string, Parameter>();
        private readonly Parameter<byte> _dimLevel = new Parameter<byte>(Utility.FeatureSet.SrBridgeZtvOutput.DimLevel, Strings.ResourceText04);
        private readonly Parameter<byte> _outputVoltage = new Parameter<byte>(Utility.FeatureSet.SrBridgeZtvOutput.OutputVoltage, Strings.ResourceText05);

        /// <summary>
        /// 初期化とエラーチェック
        /// </summary>
        /// <param name="dimLevel">明るさ</param>
        /// <param name="outputVoltage">出力電圧 パーセント指定のため、0.1倍が掛かったの値</param>
        public UserSpecifiedCurve(byte dimLevel, byte outputVoltage) : base(Strings.DisplayName, "")
        {
            Initialize(dimLevel, outputVoltage);

        }

        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="usc"></param>
        public UserSpecifiedCurve(UserSpecifiedCurve usc) : base(usc.Name, "")
        {
            // The copy gets cloned children instead of the source's objects. These assignments
            // replace the instances created by the field initializers, which run first.
            _dimLevel = (Parameter<byte>)usc.DimLevel.Clone();
            _outputVoltage = (Parameter<byte>)usc.OutputVoltage.Clone();
            OutputVoltageMultiplyFactor = usc.OutputVoltageMultiplyFactor;
            // Only the registration step runs here. The Min and Max constants are not reapplied,
            // so the limits are whatever the clones carry.
            Initialize();
        }

        /// <summary>
        /// 初期化とエラーチェック
        /// </summary>
        /// <param name="dimLevel">明るさ</param>
        /// <param name="outputVoltage">出力電圧 パーセント換算ではない値で指定</param>
        internal UserSpecifiedCurve(byte dimLevel, double outputVoltage) : base(Strings.DisplayName, "")
        {
            // Scales by 0.1 and rounds to the nearest byte with Convert.ToByte. For example,
            // 533.333333 gives 53.33 and so 53. A scaled result below -0.5, or of 255.5 or more,
            // throws OverflowException.
            var voltage = Convert.ToByte(outputVoltage * OUTPUT_VOLTAGE_MULTIPLY_FACTOR);
            Initialize(dimLevel, voltage);
        }

        public Parameter<byte> DimLevel => _dimLevel;

        public Parameter<byte> OutputVoltage => _outputVoltage;

        public double OutputVoltageMultiplyFactor { get; set; }

        /// <summary>
        /// True only when every registered child is valid. The &amp;= keeps evaluating every child,
        /// and an empty map would give true.
        /// </summary>
        public override bool IsValid => _parameters.Values.Aggregate(true, (current, parameter) => current &= parameter.IsValid);


        #region For Internal System
        internal Dictionary<string, Parameter> ParameterMap => _parameters;
        #endregion

        public override string ToString()
        {
            var x = string.Empty;

            // Writes one "Name:Value" line per child, with the value formatted in the invariant
            // culture.
            x += string.Format(($"{DimLevel.Name}:" + DimLevel.Value.ToString(CultureInfo.InvariantCulture) + Environment.NewLine));
            x += string.Format(($"{OutputVoltage.Name}:" + OutputVoltage.Value.ToString(CultureInfo.InvariantCulture) + Environment.NewLine));
            return x;
        }

        public override void Copy(Parameter other)
        {
           // The cast throws InvalidCastException for any other Parameter type. Values are copied
           // into the existing child objects, so the subscriptions made by Initialize stay
           // attached.
           var utillity = (UserSpecifiedCurve)other;
            _dimLevel.Copy(utillity.DimLevel);
            _outputVoltage.Copy(utillity.OutputVoltage);
            OutputVoltageMultiplyFactor = utillity.OutputVoltageMultiplyFactor;
        }


        public int CompareTo(object obj)
        {
            var tmp = (UserSpecifiedCurve)obj;
            // A larger value of either field in the other curve returns -1 before any smaller-than
            // check runs. For example, this (50, 10) against other (40, 20) gives -1 because 20 >
            // 10. The result is 0 only when both fields are equal.
            if (tmp.DimLevel.Value > _dimLevel.Value) { return -1; }
            if (tmp.OutputVoltage.Value > _outputVoltage.Value) { return -1; }

            if (tmp.DimLevel.Value < _dimLevel.Value) { return 1; }

            if (tmp.OutputVoltage.Value < _outputVoltage.Value) { return 1; }
            return 0;

        }

        public override object Clone()
        {
            return new UserSpecifiedCurve(this);
        }

        /// <summary>
        ///     サーバーからダウンロードした値とローカル環境の値を比較する。
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool Equals(Parameter other)
        {
            // Compares each child with the child under the same key in the other curve. Anything
            // that is not a UserSpecifiedCurve, including null, gives false.
            var tmp = other as UserSpecifiedCurve;

            if (tmp == null)
            {
                return false;
            }

            var value = true;

            foreach (var keyValuePair in _parameters)
            {
                value &= keyValuePair.Value.Equals(tmp.ParameterMap[keyValuePair.Key]);
            }

            return value;
        }

        public override bool Equals(object obj)
        {
            // Same comparison as the Parameter overload, so the two overloads agree for any
            // argument.
            var tmp = obj as UserSpecifiedCurve;

            if (tmp == null)
            {
                return false;
            }

            var value = true;

            foreach (var keyValuePair in _parameters)
            {
                value &= keyValuePair.Value.Equals(tmp.ParameterMap[keyValuePair.Key]);
            }

            return value;
        }

        public override int GetHashCode()
        {
            // Every instance returns 1, which keeps equal curves hashing equal whatever values
            // Equals compares.
            return 1;
        }

        /// <summary>
        /// 丸める
        /// </summary>
        public override void Clip()
        {
            // Children are clipped first, so the combined status and message computed afterwards
            // reflect their new state.
            foreach (var parameter in _parameters.Values)
            {
                parameter.Clip();
            }

            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
        }

        /// <summary>
        /// 妥当性を検証する。
        /// </summary>
        public override void Validate()
        {
            // As in Clip, each child validates before its results are merged into this curve's
            // status and message.
            foreach (var parameter in _parameters.Values)
            {
                parameter.Validate();
            }

            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
        }

        /// <summary>
        /// サーバーへの送信用文字列に変換する。
        /// </summary>
        public override SerializedFeatureItemData Serialize()
        {
            // Produces one item named by ReadableName, holding one serialized entry per registered
            // child.
            var json = new SerializedFeatureItemData(ReadableName, "", "", null);

            foreach (var parameter in _parameters.Values)
            {
                json.ItemValues.Add(parameter.Serialize());
            }

            return json;
        }

        #region Logical Architecture
        private void Initialize()
        {
            _parameters.Add(Utility.FeatureSet.SrBridgeZtvOutput.DimLevel, _dimLevel);
            _parameters.Add(Utility.FeatureSet.SrBridgeZtvOutput.OutputVoltage, _outputVoltage);

            foreach (var value in ParameterMap.Values)
            {
                value.ParameterChanged += Parameter_ParameterChanged;
            }
        }

        private void Initialize(byte dimLevel, byte outputVoltage)
        {
            // Limits are set before the values. The factor stored here is 0.1, the same one the
            // double constructor uses to scale.
            _dimLevel.Min = DIMLEVEL_MIN;
            _dimLevel.Max = DIMLEVEL_MAX;
            _outputVoltage.Min = OUTPUT_VOLTAGE_MIN;
            _outputVoltage.Max = OUTPUT_VOLTAGE_MAX;
            _outputVoltage.Value = outputVoltage;
            OutputVoltageMultiplyFactor = OUTPUT_VOLTAGE_MULTIPLY_FACTOR;
            _dimLevel.Value = dimLevel;

            Initialize();
        }

        private void Parameter_ParameterChanged(object sender, ParameterChangedEventArgs parameterChangedEventArgs)
        {
            // Any change in a child is reported upward as a Value change of this curve, whatever
            // property changed in the child.
            InvokeParameterChanged(ParameterChangedEventArgs.PropertyName.Value);
        }
        #endregion
    }
}
