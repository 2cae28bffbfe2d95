// Stand-in for the survey engine's script interpreter, which nothing here can supply: a small
// tokenizer and recursive-descent parser that turns a condition or statements into delegates
// computing from their input (values looked up by question shortcut).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Scripts
{
    /// <summary>A compiled expression: its value, given the lookup of values by shortcut.</summary>
    internal delegate object Expression(Func<string, object> valueOf);

    internal enum TokenKind
    {
        End, Word, Keyword, Number, Text, Symbol
    }

    /// <summary>
    /// Reads one text a token at a time and compiles it; throws <see cref="ScriptException"/> at the first
    /// syntax error, with the 0-based position where the offending token starts (the text's length at its end).
    /// </summary>
    internal sealed class Parser
    {
        private static readonly string[] Comparisons = { "=", "<>", "<", ">", "<=", ">=" };
        private readonly string text;
        private int next, start;
        private TokenKind kind;
        private string token;
        private object number;

        /// <summary>The distinct shortcuts named so far, in order of first use.</summary>
        public readonly List<string> Shortcuts = new List<string>();

        public Parser(string text)
        {
            this.text = text ?? "";
            Advance();
        }

        /// <summary>condition := [or] end; an empty condition is always true.</summary>
        public Expression ParseCondition()
        {
            Expression condition = kind == TokenKind.End ? valueOf => true : ParseOr();
            if (kind != TokenKind.End)
                throw Error("Expected AND, OR or the end of the condition");
            return condition;
        }

        /// <summary>statements := [statement] {';' [statement]} end; statement := shortcut '=' or.</summary>
        public List<KeyValuePair<string, Expression>> ParseStatements()
        {
            var statements = new List<KeyValuePair<string, Expression>>();
            for (; kind != TokenKind.End; Advance())
            {
                if (IsSymbol(";"))
                    continue;
                if (kind != TokenKind.Word)
                    throw Error("Expected a shortcut to assign to");
                string shortcut = Use(token);
                Advance();
                if (!IsSymbol("="))
                    throw Error("Expected '=' after the shortcut");
                Advance();
                statements.Add(new KeyValuePair<string, Expression>(shortcut, ParseOr()));
                if (kind == TokenKind.End)
                    break;
                if (!IsSymbol(";"))
                    throw Error("Expected AND, OR, ';' or the end of the statements");
            }
            return statements;
        }

        // or := and {OR and}; and := not {AND not}. Both operands are evaluated, so every shortcut is looked up.
        private Expression ParseOr() => ParseChain("OR", () => ParseChain("AND", ParseNot));

        private Expression ParseChain(string keyword, Func<Expression> parseOperand)
        {
            Expression left = parseOperand();
            while (IsKeyword(keyword))
            {
                Advance();
                Expression a = left, b = parseOperand();
                left = keyword == "OR" ? valueOf => IsTrue(a(valueOf)) | IsTrue(b(valueOf)) : valueOf => IsTrue(a(valueOf)) & IsTrue(b(valueOf));
            }
            return left;
        }

        // not := NOT not | comparison; comparison := primary [op primary].
        private Expression ParseNot()
        {
            if (!IsKeyword("NOT"))
            {
                Expression left = ParsePrimary();
                string op = token;
                if (kind != TokenKind.Symbol || Array.IndexOf(Comparisons, op) < 0)
                    return left;
                Advance();
                Expression right = ParsePrimary();
                return valueOf => Compare(op, left(valueOf), right(valueOf));
            }
            Advance();
            Expression operand = ParseNot();
            return valueOf => !IsTrue(operand(valueOf));
        }

        // primary := number | text | shortcut | '(' or ')'.
        private Expression ParsePrimary()
        {
            Expression primary;
            object constant = kind == TokenKind.Number ? number : token;
            if (kind == TokenKind.Number || kind == TokenKind.Text)
                primary = valueOf => constant;
            else if (kind == TokenKind.Word)
            {
                string shortcut = Use(token);
                primary = valueOf => valueOf(shortcut);
            }
            else if (IsSymbol("("))
            {
                Advance();
                primary = ParseOr();
                if (!IsSymbol(")"))
                    throw Error("Expected AND, OR or ')'");
            }
            else
                throw Error("Expected a shortcut, number, text, NOT or '('");
            Advance();
            return primary;
        }

        /// <summary>Skips white space, then reads a word, number, "text" or symbol.</summary>
        private void Advance()
        {
            while (next < text.Length && char.IsWhiteSpace(text[next]))
                next++;
            start = next;
            char c = next < text.Length ? text[next] : '\0';
            if (next == text.Length)
                kind = TokenKind.End;
            else if (char.IsLetter(c) || c == '_')
            {
                while (next < text.Length && (char.IsLetterOrDigit(text[next]) || text[next] == '_'))
                    next++;
                string upper = text.Substring(start, next - start).ToUpperInvariant();
                kind = upper == "AND" || upper == "OR" || upper == "NOT" ? TokenKind.Keyword : TokenKind.Word;
            }
            else if (IsDigit(c))
            {
                SkipDigits();
                if (next < text.Length && text[next] == '.')
                {
                    if (++next == text.Length || !IsDigit(text[next]))
                        throw new ScriptException(next, "Expected a digit after the decimal point");
                    SkipDigits();
                }
                kind = TokenKind.Number;
            }
            else if (c == '"')
            {
                next = text.IndexOf('"', start + 1) + 1;
                if (next == 0)
                    throw new ScriptException(start, "Text is not closed with '\"'");
                kind = TokenKind.Text;
            }
            else
            {
                string two = next + 1 < text.Length ? text.Substring(next, 2) : "";
                next += two == "<>" || two == "<=" || two == ">=" ? 2 : 1;
                if (next - start == 1 && "=<>();".IndexOf(c) < 0)
                    throw new ScriptException(start, "Unexpected character '" + c + "'");
                kind = TokenKind.Symbol;
            }
            token = kind == TokenKind.Text ? text.Substring(start + 1, next - start - 2) : text.Substring(start, next - start);
            if (kind == TokenKind.Number)
                number = int.TryParse(token, NumberStyles.None, CultureInfo.InvariantCulture, out int whole)
                    ? whole : (object)double.Parse(token, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
        }

        private void SkipDigits()
        {
            while (next < text.Length && IsDigit(text[next]))
                next++;
        }

        private static bool IsDigit(char c) => c >= '0' && c <= '9';
        private bool IsSymbol(string symbol) => kind == TokenKind.Symbol && token == symbol;
        private bool IsKeyword(string keyword) => kind == TokenKind.Keyword && token.ToUpperInvariant() == keyword;

        private string Use(string shortcut)
        {
            if (!Shortcuts.Contains(shortcut))
                Shortcuts.Add(shortcut);
            return shortcut;
        }

        private ScriptException Error(string expected) => new ScriptException(start,
            expected + ", found " + (kind == TokenKind.End ? "the end of the text" : "'" + text.Substring(start, next - start) + "'"));

        /// <summary>True for true, a non-zero number and a non-empty text; false for null.</summary>
        public static bool IsTrue(object value) => value is string s ? s.Length > 0
            : value != null && (!IsNumber(value) || Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0);

        /// <summary>
        /// Null equals only null and orders with nothing; when either side is a number (a bool counts as 1 or 0)
        /// and the other is one too or text that parses as one, they compare numerically, else as text, ordinally.
        /// </summary>
        private static bool Compare(string op, object left, object right)
        {
            if (left == null || right == null)
                return op == "=" ? left == right : op == "<>" && left != right;
            int order = (IsNumber(left) || IsNumber(right)) && ToNumber(left, out double x) && ToNumber(right, out double y)
                ? x.CompareTo(y)
                : string.CompareOrdinal(Convert.ToString(left, CultureInfo.InvariantCulture), Convert.ToString(right, CultureInfo.InvariantCulture));
            return op switch { "=" => order == 0, "<>" => order != 0, "<" => order < 0, ">" => order > 0, "<=" => order <= 0, _ => order >= 0 };
        }

        private static bool IsNumber(object value)
        {
            TypeCode code = Type.GetTypeCode(value.GetType());
            return code == TypeCode.Boolean || (code >= TypeCode.SByte && code <= TypeCode.Decimal);
        }

        private static bool ToNumber(object value, out double result)
        {
            if (!IsNumber(value))
                return double.TryParse(value as string, NumberStyles.Float, CultureInfo.InvariantCulture, out result);
            result = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            return true;
        }
    }
}
