// Stand-in for NI VeriStand's NationalInstruments.VeriStand.Internal assembly (not available here); written from its callers in src/.
using System.Collections.Generic;

namespace NationalInstruments.VeriStand.Internal
{
    public static class FormulaUtilities
    {
        private static readonly string[] TwoCharacterOperators = { "**", "<=", ">=", "==", "!=", "&&", "||" };

        /// <summary>
        /// Splits a formula into tokens: names (variables, functions), numbers, operators, parentheses and commas.
        /// White space only separates tokens. Each variable name comes out as a token of its own, so a caller can
        /// match it against the formula's variable names.
        /// </summary>
        public static string[] TokenizeFormula(string formula)
        {
            var tokens = new List<string>();
            if (string.IsNullOrEmpty(formula))
            {
                return tokens.ToArray();
            }

            int i = 0;
            while (i < formula.Length)
            {
                char c = formula[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                {
                    i++;
                    continue;
                }

                if (char.IsLetter(c) || c == '_')
                {
                    while (i < formula.Length && (char.IsLetterOrDigit(formula[i]) || formula[i] == '_'))
                    {
                        i++;
                    }
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < formula.Length && char.IsDigit(formula[i + 1])))
                {
                    i = ScanNumber(formula, i);
                }
                else if (i + 1 < formula.Length && IsTwoCharacterOperator(formula.Substring(i, 2)))
                {
                    i += 2;
                }
                else
                {
                    i++;
                }
                tokens.Add(formula.Substring(start, i - start));
            }
            return tokens.ToArray();
        }

        private static int ScanNumber(string formula, int i)
        {
            while (i < formula.Length && char.IsDigit(formula[i]))
            {
                i++;
            }
            if (i < formula.Length && formula[i] == '.')
            {
                i++;
                while (i < formula.Length && char.IsDigit(formula[i]))
                {
                    i++;
                }
            }
            if (i < formula.Length && (formula[i] == 'e' || formula[i] == 'E'))
            {
                int exponent = i + 1;
                if (exponent < formula.Length && (formula[exponent] == '+' || formula[exponent] == '-'))
                {
                    exponent++;
                }
                if (exponent < formula.Length && char.IsDigit(formula[exponent]))
                {
                    i = exponent;
                    while (i < formula.Length && char.IsDigit(formula[i]))
                    {
                        i++;
                    }
                }
            }
            return i;
        }

        private static bool IsTwoCharacterOperator(string text)
        {
            foreach (string op in TwoCharacterOperators)
            {
                if (op == text)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
