using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Resources;
using ActivitiesInterface;
using Languages.Resources;

namespace Languages
{
    /// <summary>
    /// Helpers around the shared language resources (Languages.Resources.*).
    /// </summary>
    public static class Languages
    {
        // The neutral resources are the English texts.
        private static readonly CultureInfo English = CultureInfo.InvariantCulture;

        // Error numbers come from ActivitiesInterface.ErrorCode, whose member names are the resource
        // class's prefix followed by the resource key without underscores (possibly without its
        // leading segments), e.g. WorkflowStrings.ReadErrorView_ReadFailed = WorkflowReadErrorViewReadFailed.

        private static readonly Tuple<ResourceManager, string>[] Sources =
        {
            Tuple.Create(ComponentStrings.ResourceManager, "Components"),
            Tuple.Create(WorkflowStrings.ResourceManager, "Workflow"),
            Tuple.Create(MultiOneStrings.ResourceManager, (string)null),
            Tuple.Create(MultiOneDiagnosticsStrings.ResourceManager, (string)null),
            Tuple.Create(DebugStrings.ResourceManager, (string)null),
        };

        /// <summary>
        /// Returns the English text of a resource, given either its key or its (localized) text.
        /// Text that belongs to no resource is returned unchanged.
        /// </summary>
        public static string GetEnglishResourceTextFromResource(string resource)
        {
            Tuple<ResourceManager, string> source;
            string key;
            if (!TryFindKey(resource, out source, out key))
            {
                return resource;
            }

            return source.Item1.GetString(key, English) ?? resource;
        }

        /// <summary>
        /// Prefixes a resource text with the error number of its resource. Text without an error
        /// number is returned unchanged.
        /// </summary>
        public static string PrefixWithErrorNumber(string text)
        {
            Tuple<ResourceManager, string> source;
            string key;
            if (!TryFindKey(text, out source, out key) || source.Item2 == null)
            {
                return text;
            }

            int? errorNumber = FindErrorNumber(source.Item2, key);
            return errorNumber == null
                ? text
                : string.Format(CultureInfo.InvariantCulture, "E{0}: {1}", errorNumber.Value, text);
        }

        private static bool TryFindKey(string keyOrText, out Tuple<ResourceManager, string> source, out string key)
        {
            source = null;
            key = null;
            if (string.IsNullOrEmpty(keyOrText))
            {
                return false;
            }

            foreach (var candidate in Sources)
            {
                if (candidate.Item1.GetString(keyOrText, English) != null)
                {
                    source = candidate;
                    key = keyOrText;
                    return true;
                }
            }

            foreach (var culture in new[] { CultureInfo.CurrentUICulture, English })
            {
                foreach (var candidate in Sources)
                {
                    var set = candidate.Item1.GetResourceSet(culture, true, true);
                    if (set == null)
                    {
                        continue;
                    }

                    foreach (DictionaryEntry entry in set)
                    {
                        if (keyOrText.Equals(entry.Value as string, StringComparison.Ordinal))
                        {
                            source = candidate;
                            key = (string)entry.Key;
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        private static int? FindErrorNumber(string prefix, string key)
        {
            var segments = key.Split('_');
            for (int first = 0; first < segments.Length; first++)
            {
                var name = prefix + string.Concat(segments.Skip(first));
                var match = Enum.GetNames(typeof(ErrorCode))
                    .FirstOrDefault(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
                if (match != null)
                {
                    return (int)(ErrorCode)Enum.Parse(typeof(ErrorCode), match);
                }
            }

            return null;
        }
    }
}
