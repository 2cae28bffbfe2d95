// Stand-in for the survey engine's script interpreter, which nothing here can supply: compiles and
// runs conditions and statements over question shortcuts, computing from its input (see Parser.cs).
using System;
using System.Collections.Generic;

namespace Scripts
{
    /// <summary>The first syntax error of a script: its 0-based character position and what was wrong.</summary>
    public class ScriptError
    {
        public ScriptError(int position, string message)
        {
            Position = position;
            Message = message;
        }

        public int Position { get; }
        public string Message { get; }
    }

    /// <summary>Thrown when a script to run has a syntax error.</summary>
    public class ScriptException : Exception
    {
        public ScriptException(int position, string message) : base(message)
        {
            Position = position;
        }

        /// <summary>The 0-based character position of the error.</summary>
        public int Position { get; }
    }

    /// <summary>
    /// Conditions (boolean expressions over shortcuts, numbers and "text" with = &lt;&gt; &lt; &gt; &lt;= &gt;=,
    /// AND, OR, NOT and parentheses) and statements (<c>shortcut = expression</c>, separated by ';').
    /// </summary>
    public static class ScriptInterpreter
    {
        /// <summary>Null when the text is a valid condition (empty or white space is, and is always true).</summary>
        public static ScriptError CompileCondition(string text) => Check(text, false);

        /// <summary>Null when the text is valid statements (empty is).</summary>
        public static ScriptError CompileStatements(string text) => Check(text, true);

        /// <summary>Evaluates the condition, looking up every shortcut it names through <paramref name="valueOf"/>.</summary>
        public static bool EvaluateCondition(string text, Func<string, object> valueOf)
        {
            if (valueOf == null)
                throw new ArgumentNullException(nameof(valueOf));
            Expression condition = new Parser(text).ParseCondition();
            return Parser.IsTrue(condition(valueOf));
        }

        /// <summary>The value of an expression (a condition's syntax), looking up every shortcut it names through <paramref name="valueOf"/>.</summary>
        public static object Evaluate(string text, Func<string, object> valueOf) => new Parser(text).ParseCondition()(valueOf);

        /// <summary>Checks all the statements, then evaluates each in order and passes its value to <paramref name="assign"/>.</summary>
        public static void RunStatements(string text, Func<string, object> valueOf, Action<string, object> assign)
        {
            if (valueOf == null || assign == null)
                throw new ArgumentNullException(valueOf == null ? nameof(valueOf) : nameof(assign));
            foreach (KeyValuePair<string, Expression> statement in new Parser(text).ParseStatements())
                assign(statement.Key, statement.Value(valueOf));
        }

        /// <summary>
        /// The distinct shortcuts a valid condition or statements text names, in order of first use; throws
        /// <see cref="ScriptException"/> (the error found furthest in) when the text is neither.
        /// </summary>
        public static IList<string> Shortcuts(string text)
        {
            var shortcuts = new List<string>();
            ScriptError asCondition = Check(text, false, shortcuts);
            ScriptError asStatements = asCondition == null ? null : Check(text, true, shortcuts);
            if (asStatements == null)
                return shortcuts;
            ScriptError first = asStatements.Position > asCondition.Position ? asStatements : asCondition;
            throw new ScriptException(first.Position, first.Message);
        }

        /// <summary>Parses the text as a condition or as statements: null and its shortcuts added, or its first error.</summary>
        private static ScriptError Check(string text, bool statements, List<string> shortcuts = null)
        {
            try
            {
                var parser = new Parser(text);
                if (statements)
                    parser.ParseStatements();
                else
                    parser.ParseCondition();
                shortcuts?.AddRange(parser.Shortcuts);
                return null;
            }
            catch (ScriptException e)
            {
                return new ScriptError(e.Position, e.Message);
            }
        }
    }
}
