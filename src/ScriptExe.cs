/*
 * Evaluates small display scripts for items. InitVariable loads a "key=value" table into the
 * static VarList, and execScript splits a script into commands and returns the replacement text of
 * the last command that sets one. Commands read variables through getValue or getValue0, set the
 * shared Fcolor, Bcolor and Lcolor through execDsp, and test conditions through execFormula. All
 * state is static and shared by every caller, so InitVariable has to run before lookups can find
 * anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Tomate
{
	public static class ScriptExe
	{
		public static string VarText;
		public static List<Variable> VarList = new List<Variable>();
		public static Color Bcolor = Color.White, Lcolor = Color.White, Fcolor = Color.Black;
		public static bool isColorChange = false;

		public static string[] Value = new string[5];

		/// <summary>
		/// Reads the text line by line. A chained line such as "x = y = 5" splits into "x ", " y "
		/// and " 5", so both x and y get the value "5". A line without "=" becomes a key with an
		/// empty value. Duplicate keys are all kept, and lookups return the first one.
		/// </summary>
		public static void InitVariable(string vartext)
		{
			VarText = vartext;
			VarList.Clear();
			var sr = new StringReader(vartext);
			var lines = new List<string>();
			while (sr.Peek() > -1)
				lines.Add(sr.ReadLine()!);

			foreach (var line in lines)
			{
				if (!string.IsNullOrEmpty(line))
				{
					if (line.Contains("="))
					{
						var ss = line.Split(new[] { "=" }, StringSplitOptions.None);
						int last = ss.Length - 1;
						var vals = ss[last];
						// Turns the two-character sequence backslash-n into a real newline, so
						// values can span lines.
						vals = vals.Replace(@"\n", "\n");
						for (int i = 0; i < last; i++)
							VarList.Add(new Variable(ss[i].Trim(), vals.Trim()));
					}
					else
					{ VarList.Add(new Variable(line, string.Empty)); }
				}
			}
		}

		/// <summary>
		/// Unlike getValue, text without brackets is still tried as a key, so a bare name resolves.
		/// It falls back to the input when no key matches. execFormula uses it for the left
		/// operand.
		/// </summary>
		public static string getValue0(string s)
		{
			string ss = Subs.getEnclosing(s, "'", "'");
			if (!string.IsNullOrEmpty(ss))
				return ss;

			ss = Subs.getEnclosing(s, "[", "]");
			if (string.IsNullOrEmpty(ss))
				ss = s;
			foreach (var item in VarList)
			{
				if (item.key == ss)
					return item.value;
			}
			return s;

		}

		/// <summary>
		/// Quoted text is returned literally. Only a bracketed name is looked up, and anything else
		/// comes back unchanged.
		/// </summary>
		public static string getValue(string s)
		{
			string ss = Subs.getEnclosing(s, "'", "'");
			if (!string.IsNullOrEmpty(ss))
				return ss;
			ss = Subs.getEnclosing(s, "[", "]");
			if (string.IsNullOrEmpty(ss))
				return s;
			foreach (var item in VarList)
			{
				if (item.key == ss)
					return item.value;
			}
			return s;
		}

		/// <summary>
		/// vals[0] is the match part of a dsp entry. vals[1] is the foreground and vals[2] the
		/// background, and each falls back to the item's own color when absent. A "#" is rewritten
		/// to "0x" before FromHtml, and this also changes the caller's array. The line color always
		/// comes from the item.
		/// </summary>
		static void execDsp(ImgData id, string[] vals)
		{
			isColorChange = true;
			if (vals.Length > 1)
			{
				if (vals[1].Contains('#'))
				{
					vals[1] = vals[1].Replace("#", "0x");
					Fcolor = System.Drawing.ColorTranslator.FromHtml(vals[1].Trim());
				}
				else
					Fcolor = Color.FromName(vals[1].Trim());
			}
			else
				Fcolor = id.Fcolor;
			if (vals.Length > 2)
			{
				if (vals[2].Contains('#'))
				{
					vals[2] = vals[2].Replace("#", "0x");
					Bcolor = System.Drawing.ColorTranslator.FromHtml(vals[2].Trim());
				}
				else
					Bcolor = Color.FromName(vals[2].Trim());
			}
			else
			{
				if (id.paint)
					Bcolor = id.Pcolor;
				else
					Bcolor = Color.Transparent;
			}
			if (id.drawline)
				Lcolor = id.Lcolor;
			else
				Lcolor = Color.Transparent;
		}

		/// <summary>
		/// SCRIPT代替処理
		/// </summary>
		/// <param name="script">処理する文</param>
		/// <param name="id">アイテム</param>
		/// <returns>代替後の文字列</returns>
		public static string execScript(string script, ImgData id)
		{
			// vals carries the last looked-up value from one command to the next, so a "[var]"
			// command followed by "sel{...}" selects on that variable. rt keeps the result of the
			// last command that assigns it.
			string vals = string.Empty;
			string rt =  string.Empty;
			if (!string.IsNullOrEmpty(script))
			{
				var words = Subs.SplitColon(script);

				string s;
				foreach (var item in words)
				{
					s = item.Trim();
					// INI items skip the display commands but still run formulas, if{ and swi{.
					if (id.type != ImgData.ItemType.INI)
					{
						if (s.StartsWith("[", StringComparison.Ordinal))
						{
							vals = rt = getValue(s);
							isColorChange = true;
						}
						else if (s.Contains("pad{"))
						{ }	// パッド入力は別で行うため、ここでは何もしない
						else if (s.Contains("msg{"))
						{ }	// 同上
						else if (s.Contains("sel{"))
						{
							// An example is "sel{x:a,b,c}" with vals "1": the entries have no "=",
							// so index 1 matches and the result is "b". Keyed entries such as
							// "on=ON" match by key. There is no break, so a later match overrides
							// an earlier one.
							if (!string.IsNullOrEmpty(vals))
							{
								s = Subs.getEnclosing(item, "sel{", "}");
								var ss = Subs.SplitColon(s);
								if (ss.Length > 1)
								{
									var cs = ss[1].Split(new[] { "," }, StringSplitOptions.None);
									for (int i = 0; i < cs.Length; i++)
									{
										var css = Subs.SplitMark(cs[i], '=');
										if (css.Length > 1)
										{
											if (css[0].Trim() == vals)
											{ rt = css[1].Trim(); }
										}
										else
										if (i.ToString() == vals)
											rt = css[0].Trim();
									}

								}
							}
						}
						else if (s.Contains("dsp{"))
						{
							// Each colon-separated entry is "key=text,fore,back". Entries without
							// "=" match by position (i-1). A "*" entry is remembered and used only
							// when no other entry matched.
							var ss = Subs.SplitColon(Subs.getEnclosing(item, "dsp{", "}"));
							if (ss.Length > 0)
							{
								vals = getValue(ss[0]);
								bool no_etc = false;
								bool is_etc = false;
								string[] ets = new string[3];
								string et = "";

								for (int i = 1; i < ss.Length; i++)
								{
									var sss = ss[i].Split(new[] { ',' }, StringSplitOptions.None);
									if (sss.Length > 0)
									{
										var ssss = Subs.SplitMark(sss[0], '=');
										if (ssss.Length > 1)
										{
											var s1 = ssss[0].Trim();
											if (s1== vals)
											{
												execDsp(id, sss);
												no_etc = true;
												rt = getValue(ssss[1]).Trim();
												break;
											}
											else if (s1 == "*")
											{
												is_etc = true;
												ets = sss;
												et = getValue(ssss[1]).Trim();
											}
										}
										else
										if (vals == (i - 1).ToString())
										{
											execDsp(id, sss);
											no_etc = true;
											rt = getValue(ssss[0]).Trim();
											break;
										}
									}
								}
								if (is_etc && !no_etc)
								{
									if (ets != null)
									{
										execDsp(id, ets);
										rt = et;
									}
								}
							}
						}
						else if (s.Contains("ckb{"))
						{
							s = Subs.getEnclosing(item, "ckb{", "}");
							var ss = Subs.SplitColon(s);
							string st = "";
							// Default glyphs. A third field such as "a,b" replaces them only if it
							// has at least two parts.
							var sb = new string[] { "□", "☑" };
							if (ss.Length > 1)
							{
								st = ss[1];
								vals = getValue(ss[0]);
								if (ss.Length == 3)
								{
									var sss = ss[2].Split(new[] { "," }, StringSplitOptions.None);
									if (sss.Length > 1)
										sb = sss;
								}
								// Only "0" counts as unchecked. Any other value is checked,
								// including an unresolved raw name.
								rt = vals == "0" ? $"{sb[0]} {st}" : $"{sb[1]} {st}";
								rt = rt.Trim();
							}
						}
						else if (s.Contains("tim{"))
						{
							s = Subs.getEnclosing(item, "tim{", "}");
							// Replacements run in sequence on text that has already been
							// substituted. Month and day are not padded, while hour, minute and
							// second are padded to two digits. Weeks is indexed by DayOfWeek,
							// where Sunday is 0.
							vals = s.Replace("yr", DateTime.Now.Year.ToString());
							vals = vals.Replace("mo", DateTime.Now.Month.ToString());
							vals = vals.Replace("dy", DateTime.Now.Day.ToString());
							vals = vals.Replace("hr", DateTime.Now.Hour.ToString("D2"));
							vals = vals.Replace("mi", DateTime.Now.Minute.ToString("D2"));
							vals = vals.Replace("sc", DateTime.Now.Second.ToString("D2"));
							vals = vals.Replace("wk", Info.Weeks[(int)DateTime.Now.DayOfWeek]);

							rt = vals;
						}
						else if (s.Contains("bar{"))
						{
							s = Subs.getEnclosing(item, "bar{", "}");
							var ss = Subs.SplitColon(s);
							// Stores the parts for use elsewhere and leaves rt unchanged.
							if (ss.Length > 1)
							{ Value = ss; }
						}
						else if (s.Contains("fmt{"))
						{
							s = Subs.getEnclosing(item, "fmt{", "}");
							rt = Subs.execFormat(s);
						}
					}
					s = Subs.getEnclosing(item, "(", ")");
					if (!string.IsNullOrEmpty(s))
					{
						execFormula(s);
					}

					if (item.Contains("if{"))
					{
						s = Subs.getEnclosing(item, "if{", "}");
						// Reassigning words does not affect the running foreach, which keeps
						// iterating the original array.
						words = Subs.SplitColon(s);
						if (words.Length > 0)
						{
							// A positive result runs the second part and anything else runs the
							// third. Both go through execScript recursively, so they can hold
							// nested commands.
							if (execFormula(words[0]) > 0)
							{
								if (words.Length > 1)
								{
									rt = execScript(words[1], id);
								}
							}
							else
							{
								if (words.Length > 2)
								{
									rt = execScript(words[2], id);
								}
							}
						}
					}

					if (item.Contains("swi{"))
					{
						s = Subs.getEnclosing(item, "swi{", "}");
						words = Subs.SplitColon(s);
						if (words.Length > 1)
						{
							// The cast truncates toward zero. For "swi{[n]+=0:A:B:C}" with n = 2,
							// the formula returns 2, which is less than 3, so words[3] ("C") runs.
							// An out-of-range n falls back to the first case.
							int n = (int)execFormula(words[0]);
							if (n >= 0 && n < words.Length - 1)
							{
								rt = execScript(words[n + 1], id);
							}
							else
							{ rt = execScript(words[1], id); }
						}
					}
				}
			}
			else
				return id.text;
			return rt;

		}

		/// <summary>
		/// 数式を計算する
		/// </summary>
		/// <param name="s">処理する文</param>
		/// <returns></returns>
		static double execFormula(string s)
		{
			// Group 1 is the left operand up to the first operator character, group 2 is the run
			// of operator characters, and group 3 is the rest. For "a=-3" the operator becomes
			// "=-", which hits the default and returns 0.
			var vals = new string[10];
			Match m =
				Regex.Match(s,
					@"([^!<>=\+\-\*/%]+)([!<=>\+\-\*/%]+)([\S*\s*]+)");
			if (!m.Success)
			{
				return 0;
			}

			for (int i = 1; i < m.Groups.Count; i++)
				vals[i - 1] = m.Groups[i].Value;
			// For "mode==on", s0 is the value of mode and s2 is the literal "on", because a bare
			// right operand is not looked up.
			var s0 = getValue0(vals[0]);
			var s2 = getValue(vals[2]);
			double d0;
			switch (vals[1])
			{
				case "==":
					return s0 == s2 ? 1 : 0;
				case "!=":
					return s0 != s2 ? 1 : 0;
				default:
					//文字列か
					if (!double.TryParse(s0, out d0))
						return 0;
					break;
			}
			//文字列か
			if (!double.TryParse(s2, out double d2))
				return 0;

			// Comparisons return 1 or 0. The "+=" family returns the computed number and stores
			// nothing. Following IEEE doubles, "/=" by zero gives infinity or NaN.
			switch (vals[1])
			{
				case "<":
					return d0 < d2 ? 1 : 0;
				case ">":
					return d0 > d2 ? 1 : 0;
				case "<=":
					return d0 <= d2 ? 1 : 0;
				case ">=":
					return d0 >= d2 ? 1 : 0;
				case "+=":
					return d0 + d2;
				case "-=":
					return d0 - d2;
				case "*=":
					return d0 * d2;
				case "/=":
					return d0 / d2;
				case "%=":
					return d0 % d2;

				default:
					return 0;
			}

		}

		/// <summary>
		/// scp has the form "page,id,property,value". The value may contain commas. An unknown
		/// page, id or property leaves everything unchanged.
		/// </summary>
		static void execProfile(string scp,Pages pages)
		{
			var vals = new string[5];
			Match m =
				Regex.Match(scp,
		@"([^,]+),([^,]+),([^,]+),(.+)");
			if (!m.Success)
			{
				return;
			}
			for (int i = 1; i < m.Groups.Count; i++)
				vals[i - 1] = m.Groups[i].Value;

			int n = pages.GetPageIndex(vals[0]);
			if (n < 0)
				return;
			int m0 = pages.Page[n].GetIndexFromID(vals[1]);
			if (m0 < 0)
				return;
			switch (vals[2].ToUpper())
			{
				case "V":
					// Any value other than "0" makes the item visible.
					bool f = (vals[3] != "0");
					pages.Page[n].imgList[m0].V = f;
					break;
				case "B":
					int num = 0;
					if (int.TryParse(vals[3], out num))
						pages.Page[n].imgList[m0].B = num;
					break;
				case "SCRIPT":
					pages.Page[n].imgList[m0].Script = vals[3];
					break;
				default:
					break;
			}

		}


	}
}
