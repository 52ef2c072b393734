// Stand-in for the browser's HTML document interop library (mshtml), as ExerciseWindow uses it:
// ((mshtml.HTMLDocument)doc).body.style.setAttribute("zoom", value, 1). A plain in-memory
// document -> body -> style, where attributes are only stored.
using System;
using System.Collections.Generic;

namespace mshtml
{
    public class HTMLDocument
    {
        private readonly HTMLElement bodyElement = new HTMLElement();

        public HTMLElement body { get { return bodyElement; } }
    }

    public class HTMLElement
    {
        private readonly HTMLStyle styleObject = new HTMLStyle();

        public HTMLStyle style { get { return styleObject; } }
    }

    public class HTMLStyle
    {
        private readonly Dictionary<string, object> attributes =
            new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Stores the value; lFlags is accepted and ignored.</summary>
        public void setAttribute(string strAttributeName, object AttributeValue, int lFlags = 1)
        {
            attributes[strAttributeName] = AttributeValue;
        }

        /// <summary>The stored value, or null.</summary>
        public object getAttribute(string strAttributeName, int lFlags = 0)
        {
            object value;
            return attributes.TryGetValue(strAttributeName, out value) ? value : null;
        }
    }
}
