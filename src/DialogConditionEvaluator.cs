using UnityEngine;
using System;
using System.Collections.Generic;

public class DialogConditionEvaluator
{
    /// <summary>
    /// Parentheses are handled as their own tokens, not as operators.
    /// </summary>
    private static readonly string openParenthesis = "(";
    private static readonly string closeParenthesis = ")";

    /// <summary>
    /// Line breaks and quotes become spaces, so quoted values compare without their quotes.
    /// </summary>
    private static readonly string[] ignoreCharacters = new string[] {  "\r", "\n", "\""};

    /// <summary>
    /// The list order sets precedence: a token later in the list is weaker, so "and" binds more
    /// loosely than "or" and comparisons bind before both.
    /// </summary>
    private static readonly List<string> _knownOperators = new List<string>
			{ "=", "!=", "&lt;", "<", "&gt;", ">", "&lt;=", "<=", "&gt;=", ">=", "or", "and" };

    // http://en.wikipedia.org/wiki/Shunting-yard_algorithm for arithmetic evaluation
    // http://scriptasylum.com/tutorials/infix_postfix/algorithms/postfix-evaluation/index.htm for postfix (RPN) evaluation
    private static string TranslateToRPN(string input)
    {
        //get rid of characters like \n Because this will cause us to not interpret variable names correctly
        foreach (string ignoredChar in ignoreCharacters)
        {
            // Replacing with a space keeps tokens that were split by a line break apart.
            input = input.Replace(ignoredChar, " ");
        }

        //make sure that parenthesis are identified as seperate variables
        //This way they operator finding will work properly without having to handle them specially
        input = input.Replace(openParenthesis, " " + openParenthesis + " ");
        input = input.Replace(closeParenthesis, " " + closeParenthesis + " ");

        string output = string.Empty;
        // Split() with no arguments splits on whitespace, so doubled spaces make empty tokens that
        // SolveRPN skips.
        string[] tokens = input.Split();
		
        List<string> operatorStack = new List<string>();

        for (int i = 0; i < tokens.Length; i++)
        {
            string token = tokens[i];

            if (_knownOperators.IndexOf(token) == -1
                && token != openParenthesis
                && token != closeParenthesis)
            {
                // Empty tokens are also written out here, which only adds spaces to the output.
                output += token + " ";//not an operator, just output it
            }
            else if (token != openParenthesis
                && token != closeParenthesis)// => this token is an operator
            {
                while (operatorStack.Count != 0
                    && operatorStack[operatorStack.Count - 1] != openParenthesis//if there is an open Parenthesis on the operatorStack that is also fine
                    && operatorStack[operatorStack.Count - 1] != closeParenthesis//if the next value is a close parenthesis for that one too
                    && _knownOperators.IndexOf(token) > _knownOperators.IndexOf(operatorStack[operatorStack.Count - 1]))
                {
                    //there is an operator that goes before us (since we wouldn't allow operators that have the same precedence on the stack)
                    output += operatorStack[operatorStack.Count - 1] + " ";//output it
                    operatorStack.RemoveAt(operatorStack.Count - 1);//pop off the stack
                }

                operatorStack.Add(token);//push this operator on the stack
            }
            else if (token == openParenthesis)
            {
                operatorStack.Add(token);//put it on the stack
            }
            else // => this token is a close parenthesis
            {
                //if the element at the end of the operator stack isn't an open Parentesis
                while (operatorStack.Count != 0 && operatorStack[operatorStack.Count - 1] != openParenthesis)
                {
                    output += operatorStack[operatorStack.Count - 1] + " ";//output it
                    operatorStack.RemoveAt(operatorStack.Count - 1);//and pop it off
                }
                if (operatorStack.Count != 0)
                    operatorStack.RemoveAt(operatorStack.Count - 1);//get rid of the open parenthesis at the top of the stack - it has done its job
                else
                {
                    // This message is returned in place of RPN and then evaluated as operands,
                    // which raises a malformed-condition exception.
                    return "The expression is malformed, check parenthesis placement";
                }
            }
        }

        //output whatever operators are left over
        while (operatorStack.Count != 0 && operatorStack[operatorStack.Count - 1] != openParenthesis)
        {
            if (operatorStack[operatorStack.Count - 1] != openParenthesis)
                output += operatorStack[operatorStack.Count - 1] + " ";
            operatorStack.RemoveAt(operatorStack.Count - 1);
        }

        return output;
    }

    /// <summary>
    /// Solves the with boolean variables and boolean operators like and and or and also
    /// comparison with parenthesis
    /// Returns false if the input is empty since that means that the condition doesn't exist
    /// </summary>
    public static bool Solve(string input)
    {
        // Lower-casing lets "AND", "True" and so on match; string operands are compared in lower
        // case too.
        string rpn = TranslateToRPN(input.ToLower());

        return SolveRPN(rpn);
    }

    private static bool SolveRPN(string RPNStatement)
    {
        string[] tokens = RPNStatement.Split();
        List<string> operandStack = new List<string>();

        //Why do we do this with usual RPN we want to run through the operands in order
        //So we put every token on a stack and when we get to an operator
        //then we'll use the top 2 thigs on the back (in the correct order) and perform the operation.
        //Once we do that we'll get rid of the 2 used tokens and add the new token to the back of the stack.
        //After we evaluate this the resulting operand stack should have only one element and that will hold the result
        for (int i = 0; i < tokens.Length; i++)
        {
            string token = tokens[i];
            // Empty tokens come from repeated whitespace and are skipped.
            if (token != string.Empty)
            {
                if (_knownOperators.IndexOf(token) == -1)
                {
                    //not an operator, just add it to the stack 
                    operandStack.Add(token);
                }
                else if (operandStack.Count >= 2)
                {
                    //an operator and there are 2 or more operands to operate on
                    bool result = PerformOperation(token, operandStack[operandStack.Count - 2], operandStack[operandStack.Count - 1]);
                    operandStack.RemoveAt(operandStack.Count - 1);
                    operandStack.RemoveAt(operandStack.Count - 1);
                    // Results go back as "True" or "False" and are read back without regard to
                    // case.
                    operandStack.Add(result.ToString());
                }
                else
                {
                    throw new Exception(string.Format("Dialog Condition Malformed : Not enough operands to perform operation {0} in RPN '{1}'.", token, RPNStatement));
                }
            }
        }

        //if all goes well then we should have only one element left in the operand stack, otherwise we didnt have enough operators
        //to combine all of the operands with - this means that our expression would be malformed.
        if (operandStack.Count > 1)
        {
            // Example: "a b" with no operator leaves two operands and ends up here.
            throw new Exception(string.Format("Dialog Condition Malformed : Missing operators to evaluate all operands  in RPN '{0}'.", RPNStatement));
        }



        // An empty input leaves an empty stack and returns false; a lone operand is true only if
        // it is "true".
        return operandStack.Count > 0 && operandStack[0].ToLower() == "true";
    }

    private static bool PerformOperation(string operation, string operand1, string operand2)
    {
        bool operand1IsBool = false, operand1IsFloat = false, operand1Bool = false;
        float operand1Value = 0;
        string operand1String = string.Empty;
        if (operand1.ToLower() == "true" || operand1.ToLower() == "false")
        {
            operand1Bool = operand1.ToLower() == "true";
            operand1IsBool = true;
        }
        else if (float.TryParse(operand1, out operand1Value))
        {
            operand1IsFloat = true;
        }
        else
        {
            operand1String = operand1;
        }

        bool operand2IsBool = false, operand2IsFloat = false, operand2Bool = false;
        float operand2Value = 0;
        string operand2String = string.Empty;
        if (operand2.ToLower() == "true" || operand2.ToLower() == "false")
        {
            operand2Bool = operand2.ToLower() == "true";
            operand2IsBool = true;
        }
        else if (float.TryParse(operand2, out operand2Value))
        {
            operand2IsFloat = true;
        }
        else
		{
			operand2String = operand2;
		}
			
        //if they are not the same value - they are not convertable
        if (operand1IsBool != operand2IsBool)
            return false;

        if (operand1IsFloat != operand2IsFloat)
            return false;

        switch (operation)
        {
            case "=":
                if (operand1IsBool)
                {
                    return operand1Bool == operand2Bool;
                }
                else if (operand1IsFloat)
                {
                    return operand1Value == operand2Value;
                }
            	// Two non-bool, non-number operands compare as text.
            	return operand1String == operand2String;
            	
            case "!=":
                if (operand1IsBool)
                {
                    return !(operand1Bool == operand2Bool);
                }
                else if (operand1IsFloat)
                {
                    return operand1Value != operand2Value;
                }
            	return operand1String != operand2String;
            	
            case "&lt;":
            case "<":
                // Order comparisons work only on numbers; any other kind gives false.
                if (operand1IsFloat)
                {
                    return operand1Value < operand2Value;
                }
                else
                {
                    //the symbols aren't allowed in these kinds of comparisons
                    return false;
                }
            case "&gt;":
            case ">":
                if (operand1IsFloat)
                {
                    return operand1Value > operand2Value;
                }
                else
                {
                    return false;
                }
            case "&lt;=":
            case "<=":
                if (operand1IsFloat)
                {
                    return operand1Value <= operand2Value;
                }
                else
                {
                    return false;
                }
            case "&gt;=":
            case ">=":
                if (operand1IsFloat)
                {
                    return operand1Value >= operand2Value;
                }
                else
                {
                    return false;
                }
            case "or":
                // "or" and "and" need bool operands; anything else gives false.
                if (operand1IsBool)
                {
                    return operand1Bool || operand2Bool;
                }
                else
                {
                    return false;
                }
            case "and":
                if (operand1IsBool)
                {
                    return operand1Bool && operand2Bool;
                }
                else
                {
                    return false;
                }
        }//switch statement

        //we were unable to complete the operation - they weren't of the correct type
        return false;
    }
}
