/*
 * Derives a five-digit code from a name by evaluating a caller-supplied reverse Polish formula
 * once per character, and checks a given code against that result. For each character,
 * GenerateRPNCode replaces i with the position, c with the character's Windows-1252 byte and Key
 * with the previous result, then evaluates the text on a fresh RPNStack. Calc reads
 * whitespace-separated tokens, pushing numbers and applying operators to the two topmost values.
 */
using System;
namespace TorvoRia.Common.Utilities
{
	public class RPNUtilities
	{
		//constructor
		public RPNUtilities()
		{
		}
		//class methods
		public static string GenerateRPNCode(string name, string RPNString)
		{
			return GenerateRPNCode(name, RPNString, true);
		}
		public static string GenerateRPNCode(string name, string RPNString, bool outerFiveCharsOnly)
		{
			int numericvalue = 0;
			byte position = 0;
			string charvalue = "";
			if (outerFiveCharsOnly && name.Length > 10)
			{
				// Keeps the first and last five characters, so a twelve-character name loses its
				// middle two.
				name = name.Substring(0, 5) + name.Substring(name.Length - 5, 5);
			}
			double key = 0;
			string SaveRPNString = RPNString;
			for(position = 0; position <= name.Length - 1; position++) {
				charvalue = name.Substring(position,1);
				System.Text.Encoding enc = System.Text.Encoding.GetEncoding(1252);
				numericvalue = enc.GetBytes(charvalue)[0];
				RPNString = SaveRPNString.Replace("i",position.ToString());
				RPNString = RPNString.Replace("c",numericvalue.ToString());
				// Key starts at zero and then carries the previous character's result, so each
				// step chains onto the last.
				RPNString = RPNString.Replace("Key", key.ToString());
				RPNStack calc = new RPNStack();
				key = calc.Calc(RPNString);
			}
			// Rounds to a whole number padded to five digits, so 42.6 becomes 00043; larger values
			// keep all their digits.
			return key.ToString("00000");
		}
		public static bool ValidateRPNCode(string ownerName, string RPNString, string code)
		{
			return ValidateRPNCode(ownerName, RPNString, code, true);
		}
		public static bool ValidateRPNCode(string ownerName, string RPNString, string code, bool outerFiveCharsOnly)
		{
			bool validCode = false;
			// The comparison is exact text, so the leading zeros must be present in code.
			if (code == GenerateRPNCode(ownerName, RPNString, outerFiveCharsOnly))
			{
				validCode = true;
			}
			return validCode;
		}
	}
	class RPNStack
	{
		private System.Collections.Stack stack = new System.Collections.Stack();
		
		public void Push(double a)
		{
			stack.Push(a);
		}
		public double Pop()
		{
			return (double)stack.Pop();
		}
		public double Peek()
		{
			return (double)stack.Peek();
		}
		public double Add()
		{
			// x+y
			this.Push(this.Pop() + this.Pop());
			return this.Peek();
		}
		public double Sub()
		{
			// x-y = -x+y
			this.Push(-this.Pop() + this.Pop());
			return this.Peek();
		}
		public double Mult()
		{
			// x*y
			this.Push(this.Pop() * this.Pop());
			return this.Peek();
		}
		/// <summary>
		/// Divides the lower value by the top one, so "6 3 /" gives 2.
		/// </summary>
		public double Div()
		{
			// x/y
			double tmp = this.Pop();
			this.Push(this.Pop()/tmp);
			return this.Peek();
		}
		public double Mod()
		{
			// x mod y
			int tmp = (int)this.Pop();
			this.Push( (int)this.Pop() % tmp);
			return this.Peek();
		}
		public double Compare()
		{
			// x == y ? 1 : 0;
			this.Push(Convert.ToDouble(this.Pop() == this.Pop()));
			return this.Peek();
		}
		private bool IsNum(string s)
		{
			try 
			{
				float.Parse(s);
				return true;
			} 
			catch (Exception)
			{
				return false;
			}
		}
		/// <summary>
		/// Returns the result of the last operator, or 0 when the formula has none; an unknown or
		/// empty token only peeks, which throws on an empty stack.
		/// </summary>
		public double Calc(string s)
		{
			string[] code = s.Split();
			double p = 0;
			foreach(string token in code) 
			{
				if (this.IsNum(token))
					this.Push(System.Double.Parse(token));
				else
				{
					switch(token) 
					{
						case "+":
							p = this.Add();
							break;
						case "-":
							p = this.Sub();
							break;
						case "*":
							p = this.Mult();
							break;
						case "/":
							p = this.Div();
							break;
						case "%":
							p = this.Mod();
							break;
						case "==":
							p = this.Compare();
							break;
						default:
							this.Peek();
							break;
					}
				}
			}
			return p;
		}
	}
}
