using System.Collections.Generic;

namespace FeatureGenerics.ViewModel
{
    public static class ViewModelUtility
    {
        /// <summary>
        /// One status for a group of parameters: the first invalid parameter makes the group an error
        /// and gives its message; a group of valid parameters is a success.
        /// </summary>
        public static ParameterStatus GetCombinedStatus(List<Parameter> parameters, ref string message)
        {
            foreach (var parameter in parameters)
            {
                if (parameter != null && !parameter.IsValid)
                {
                    message = parameter.StatusMessage;
                    return ParameterStatus.Error;
                }
            }

            message = string.Empty;
            return ParameterStatus.Success;
        }

        /// <summary>
        /// Like GetCombinedStatus, but the message lists each distinct message of the invalid
        /// parameters once, one per line.
        /// </summary>
        public static ParameterStatus GetCombinedUniqueStatus(List<Parameter> parameters, ref string message)
        {
            var messages = new List<string>();
            foreach (var parameter in parameters)
            {
                if (parameter != null && !parameter.IsValid && !messages.Contains(parameter.StatusMessage))
                {
                    messages.Add(parameter.StatusMessage);
                }
            }

            message = string.Join(System.Environment.NewLine, messages);
            return messages.Count > 0 ? ParameterStatus.Error : ParameterStatus.Success;
        }
    }
}
