/*
 * Scans text for top-level [ ... ] blocks, matching each opening bracket to its closing one with
 * nesting, and replaces each block with the result of Evaluate. Text after an unclosed '[' is
 * copied unchanged. Evaluate treats Name(args) as a function call and anything else as a variable
 * name, and recurses through Execute so variable values and arguments can contain expressions too.
 * In RTF mode, variable values are escaped so they fit into the surrounding RTF.
 */
using BeamerApp.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BeamerApp.Utils
{
    /// <summary>
    /// Evaluates the expressions of a slide text: [Name] is the slide's variable Name, evaluated
    /// itself; [Function(a;b)] calls the text function of that class name with its arguments
    /// evaluated first.
    /// </summary>
    public class TextEngine
    {
        /// <summary>
        /// Keyed by class name with the default case-sensitive comparer, so the name written before
        /// '(' must match a class name exactly.
        /// </summary>
        private readonly Dictionary<string, ITextFunction> _functions = new Dictionary<string, ITextFunction>();

        public TextEngine()
        {
            foreach (var type in typeof(TextEngine).Assembly.GetTypes().Where(t => typeof(ITextFunction).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract))
            {
                // Each function is created once; a function with a TextEngine or textEngine
                // property gets this engine assigned to it.
                var function = (ITextFunction)Activator.CreateInstance(type);
                (type.GetProperty("TextEngine") ?? type.GetProperty("textEngine"))?.SetValue(function, this);
                // A later type with the same name replaces an earlier one.
                _functions[type.Name] = function;
            }
        }

        public string Execute(string text, Slide slide, Presentation presentation, bool rtf)
        {
            // Null and empty input both give an empty string, never null.
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            var result = new StringBuilder();
            int position = 0;
            while (position < text.Length)
            {
                // Example: for "a [x] b" with x = 1, start is 2 and end is 4. "a " is copied, "x"
                // evaluates to "1", and scanning resumes at 5, giving "a 1 b".
                int start = text.IndexOf('[', position);
                // An unclosed '[' makes end -1, so the rest of the text is copied unchanged.
                int end = start < 0 ? -1 : Closing(text, start, '[', ']');
                if (end < 0)
                {
                    result.Append(text, position, text.Length - position);
                    break;
                }
                result.Append(text, position, start - position);
                result.Append(Evaluate(text.Substring(start + 1, end - start - 1), slide, presentation, rtf));
                position = end + 1;
            }
            return result.ToString();
        }

        private string Evaluate(string expression, Slide slide, Presentation presentation, bool rtf)
        {
            int open = expression.IndexOf('(');
            // An expression is a call only if its first '(' comes after a name and is closed by
            // the last character. "Sum(1;2)" is a call; "a(b)c" and "(x)" are not and are looked
            // up as variable names.
            if (open > 0 && expression.EndsWith(")") && Closing(expression, open, '(', ')') == expression.Length - 1)
            {
                if (!_functions.TryGetValue(expression.Substring(0, open).Trim(), out var function))
                {
                    // An unknown function name evaluates to empty text.
                    return string.Empty;
                }
                // Each argument is evaluated before the call with the same rtf flag, so "F([a];2)"
                // passes the value of a and then "2".
                var parameters = Arguments(expression.Substring(open + 1, expression.Length - open - 2))
                    .Select(a => (object)Execute(a, slide, presentation, rtf)).ToArray();
                // Too few arguments give empty text; extra arguments are passed on to the
                // function.
                if (parameters.Length < function.NeededParameters())
                {
                    return string.Empty;
                }
                return function.ExecuteComponent(parameters, slide, presentation) ?? string.Empty;
            }

            // An unknown variable name evaluates to empty text.
            if (!slide.Variables.ContainsKey(expression))
            {
                return string.Empty;
            }
            // The value is evaluated as plain text first, so brackets inside it are expanded, and
            // only the final result is escaped.
            var value = Execute(slide.Variables[expression], slide, presentation, false);
            return rtf ? EscapeRtf(value) : value;
        }

        /// <summary>
        /// The arguments split at each ';' that stands outside brackets; no text gives none.
        /// </summary>
        private static List<string> Arguments(string text)
        {
            var arguments = new List<string>();
            if (text.Length == 0)
            {
                return arguments;
            }
            // Depth counts both bracket kinds together, so a ';' inside [..] or (..) stays in its
            // argument: "a;F(b;c)" gives "a" and "F(b;c)".
            int depth = 0, start = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '[' || text[i] == '(')
                    depth++;
                else if (text[i] == ']' || text[i] == ')')
                    depth--;
                else if (text[i] == ';' && depth == 0)
                {
                    arguments.Add(text.Substring(start, i - start));
                    start = i + 1;
                }
            }
            // The text after the last separator is always added, so "a;" gives "a" and an empty
            // argument.
            arguments.Add(text.Substring(start));
            return arguments;
        }

        /// <summary>
        /// The index of the bracket that closes the one at start, or -1.
        /// </summary>
        private static int Closing(string text, int start, char open, char close)
        {
            // Counting starts at the opening bracket itself, so depth is 1 right after it. For
            // "[a[b]]" from 0 the depth goes 1, 2, 1, 0 and the result is 5.
            int depth = 0;
            for (int i = start; i < text.Length; i++)
            {
                if (text[i] == open)
                    depth++;
                else if (text[i] == close && --depth == 0)
                    return i;
            }
            return -1;
        }

        private static string EscapeRtf(string value)
        {
            var escaped = new StringBuilder();
            // CRLF is normalised to \n first, so a Windows line break becomes a single \line
            // rather than leaving a stray \r.
            foreach (var c in value.Replace("\r\n", "\n"))
            {
                if (c == '\\' || c == '{' || c == '}')
                    escaped.Append('\\').Append(c);
                else if (c == '\n')
                    escaped.Append("\\line ");
                else if (c > 127)
                    escaped.Append("\\u").Append((short)c).Append('?');
                else
                    escaped.Append(c);
            }
            return escaped.ToString();
        }
    }
}
