/*
 * Models a lamp selection as a composite parameter with a 16-bit Id, an 8-bit Version and a
 * free-text Type. Id and Version are registered in a name-keyed dictionary, and validity,
 * validation, clipping and serialization run over that dictionary. Type sits outside the
 * dictionary, so only equality, copying and ToString include it.
 */
using FeatureGenerics.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FeatureLampSelection
{
    public partial class LampSelection : Parameter, IComparable
    {
        #region constructor
        public LampSelection() : base(Strings.SelectionLabel, "")
        {
            // Registers _id and _version in _parameters so that IsValid, Validate, Clip, Serialize
            // and Equals see them; the field initializers have already set their Max values.
            init();
            _id.Min = 0;
            _id.Value = 0;
            // Validate runs after Min and Value are set so each child's status reflects the zero
            // default within its 0..Max range.
            _id.Validate();
            _version.Min = 0;
            _version.Value = 0;
            _version.Validate();
            Type = string.Empty;
        }


        /// <summary>
        /// Chaining to this() gives the clone its own Id and Version objects and dictionary entries
        /// before Copy transfers the source's state into them.
        /// </summary>
        private LampSelection(LampSelection other) : this()
        {
            Copy(other);
        }

        #endregion

        #region public parameters

        private readonly Dictionary<string, Parameter> _parameters = new Dictionary<string, Parameter>();
        private readonly Parameter<int> _id = new Parameter<int>("Id") { Max = 0xFFFF }; // lamp type: two bytes of the device reply
        public Parameter<int> Id
        {
            get { return _id; }
        }

        public string Type { get; set; }

        private readonly Parameter<int> _version = new Parameter<int>("Version") { Max = 0xFF }; // lamp subtype: one byte

        public Parameter<int> Version {
            get { return _version; }
        }
        #endregion

        /// <summary>
        /// ANDs the children's IsValid results; with both registered, one invalid child makes the
        /// whole selection invalid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                var retVal = true;
                foreach (var parameter in _parameters.Values)
                {
                    retVal &= parameter.IsValid;
                }
                return retVal;
            }
        }

        internal Dictionary<string, Parameter> Parameters
        {
            get { return _parameters; }
        }

        #region overridden methods
        public override bool Equals(Parameter other)
        {
            var otherValue = other as LampSelection;
            if (otherValue == null)
            {
                return false;
            }
           
            var retVal = true;
            // Lookups by key succeed because init registers the same two keys in every instance.
            foreach (var parameter in _parameters)
            {
                retVal &= parameter.Value.Equals(otherValue._parameters[parameter.Key]);
            }
            if (!retVal)
            {
                return false;
            }
            return (Type.Equals(otherValue.Type));
        }

        public override string ToString()
        {
            var retVal = String.Empty;

            
                // Produces one line each for Version, Id and Type; for example, Version 3 and Id
                // 258 give "Version: 3" then "Id: 258".
                retVal += string.Format(Version.Name + ": " + Version.Value + Environment.NewLine);

            
                retVal += string.Format(Id.Name + ": " + Id.Value + Environment.NewLine);

        
                retVal += string.Format("Type" + Type + Environment.NewLine);


                    return retVal;
        }

        public override object Clone()
        {
            return new LampSelection(this);
        }

        /// <summary>
        /// Compares the argument's Id with this one's, reversing the usual order, so sorting puts
        /// Id 5 before Id 2.
        /// </summary>
        public int CompareTo(object obj)
        {
            var combObj = (LampSelection)obj;

            return combObj.Id.Value.CompareTo(Id.Value);
        }

        public override bool Equals(object obj)
        {
            // A null or non-LampSelection argument returns false, like the Parameter overload.
            var otherValue = obj as LampSelection;
            if (otherValue == null)
            {
                return false;
            }
            var retVal = true;
            foreach (var parameter in _parameters)
            {
                retVal &= parameter.Value.Equals(otherValue._parameters[parameter.Key]);
            }
            if (!retVal)
            {
                return false;
            }
            return (Type.Equals(otherValue.Type));
        }

        /// <summary>
        /// Every instance returns the same hash, which agrees with Equals for any pair, and hash
        /// lookups rely entirely on Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return 1;
        }

        public override void Copy(Parameter other)
        {
            // The cast throws for any argument that is not a LampSelection.
            var otherValue = (LampSelection)other;
            this.Id.Copy(otherValue.Id);
            this.Type = otherValue.Type;
            this.Version.Copy(otherValue.Version);
        }

        public override void Clip()
        {
            foreach (var parameter in _parameters.Values)
            {
                parameter.Clip();
            }
            // Runs after clipping so the combined status and message describe the clipped child
            // values.
            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
        }

        public override void Validate()
        {
            foreach (var parameter in _parameters.Values)
            {
                parameter.Validate();
            }
            _status = ViewModelUtility.GetCombinedStatus(_parameters.Values.ToList(), ref _message);
        }

        /// <summary>
        /// Adds one serialized item for each registered parameter, so Id and Version are written
        /// and Type is not.
        /// </summary>
        public override SerializedFeatureItemData Serialize()
        {
            var retVal = new SerializedFeatureItemData(ReadableName, "", "", null);
            foreach (var parameter in _parameters.Values)
            {
                retVal.ItemValues.Add(parameter.Serialize());
            }
            return retVal;
        }
        #endregion

        #region privatemethods
        private void init()
        {
            _parameters.Add("Id", _id);
            _parameters.Add("Version", _version);
        }
        #endregion
    }
}
