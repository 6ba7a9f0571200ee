/*
 * Builds a string-to-string lookup from gettext-style PO text, mapping each msgid to the msgstr
 * that follows it. The constructor hands each trimmed, non-blank line to parseLine, which returns
 * the line's keyword (null for a bare continuation string) and its unescaped quoted text. An entry
 * is committed only when the next keyword line arrives or the input ends, so a msgstr already
 * holds all its continuation lines when stored. Keywords other than exactly msgid and msgstr are
 * parsed but never stored.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace media_service
{
  public class POFile : Dictionary<string, string>
  {
    public POFile(TextReader sr)
    {
      string line;

      // Keyword of the entry being gathered; null until the first keyword line, so continuation
      // strings before it are dropped.
      string previousType = null;
      // Text of a finished msgid still waiting for its msgstr.
      string previousMsgid = null;

      string currentString = "";

      while ((line = sr.ReadLine()) != null)
      {
        if (String.IsNullOrWhiteSpace(line))
          continue;

        // parseLine returns true only when the line held a terminated quoted string, so comments
        // and string-less lines are skipped.
        if (parseLine(line.Trim(), out string type, out string str))
        {
          if (type == null)
          {
            // Continuation of the previous string
            if (str != null && previousType != null)
            {
              currentString += str;
            }
          }
          else
          {
            // A new keyword closes the previous entry, so it is committed before previousType and
            // currentString are overwritten. For example, msgid "Hello", msgstr "", "Bon", "jour"
            // stores Hello to Bonjour: the msgstr line saves Hello, the continuations grow
            // currentString to Bonjour, and the flush after the loop adds it.
            switch (previousType)
            {
              case "msgid":
                {
                  previousMsgid = currentString;
                  break;
                }
              case "msgstr":
                {
                  if (previousMsgid != null)
                  {
                    string previousMsgstr = currentString;

                    // The first translation for a msgid wins; Add would throw on a repeated key.
                    if (!ContainsKey(previousMsgid))
                    {
                      Add(previousMsgid, previousMsgstr);
                    }

                    previousMsgid = null;
                  }
                  break;
                }
            }

            previousType = type;

            if (str != null)
            {
              currentString = str;
            }
            else
            {
              currentString = "";
            }
          }
        }
      }

      // The last entry has no following keyword line to close it, so the same commit step runs
      // once more here.
      switch (previousType)
      {
        case "msgid":
          {
            previousMsgid = currentString;
            break;
          }
        case "msgstr":
          {
            if (previousMsgid != null)
            {
              string previousMsgstr = currentString;

              if (!ContainsKey(previousMsgid))
              {
                Add(previousMsgid, previousMsgstr);
              }

              previousMsgid = null;
            }
            break;
          }
      }
    }

    /// <summary>
    /// Splits one trimmed line into its leading keyword and the joined text of its quoted strings,
    /// undoing C-style escapes. Returns false for comments and lines with no complete quoted
    /// string; an empty line must not be passed, since line[0] is read directly.
    /// </summary>
    private bool parseLine(string line, out string type, out string str)
    {
      int i = 0;

      type = null;
      str = null;

      if (line.StartsWith("#"))   // skip comments
        return false;

      if (line[0] == '#')
        return false;

      // Everything before the first whitespace becomes type, e.g. msgstr "x" gives msgstr; a line
      // starting with a quote keeps type null.
      if (line[0] != '"')     // non-continued lines have the label then space then string - read into first part until space 
      {
        for (i = 0; i < line.Length; i++)
        {
          if (Char.IsWhiteSpace(line[i]))
            break;

          if (type == null)
            type = Convert.ToString(line[i]);
          else
            type = type + line[i];
        }

        if (String.IsNullOrEmpty(type))
          return false;

        // i sits on the whitespace that ended the keyword, so the pre-increment steps past it to
        // the opening quote.
        while (++i < line.Length)
        {
          if (!Char.IsWhiteSpace(line[i]))
            break;
        }
      }

      while (i < line.Length && line[i] == '"')
      {
        bool terminatorFound = false;
        int state = 0;
        int num = 0;
        string strNum = null;
        string workingString = "";
        // state 0 reads plain characters, 1 follows a backslash, 8 collects octal digits and 16
        // hex digits. Because ++i runs before terminatorFound is tested, i ends one past the
        // closing quote.
        while (++i < line.Length && !terminatorFound)
        {
          if (state == 0) // normal reading mode
          {
            switch (line[i])
            {
              case '"':
                {
                  terminatorFound = true;
                  break;
                }
              case '\\':
                {
                  state = 1;    // next will be an escape
                  break;
                }
              default:
                {
                  workingString = workingString + line[i];
                  break;
                }
            }
          }
          else if (state == 1)  // escape
          {
            state = 0; // return to normal mode
            switch (line[i])
            {
              case 'a':
                {
                  workingString = workingString + '\a';
                  break;
                }
              case 'b':
                {
                  workingString = workingString + '\b';
                  break;
                }
              case 'f':
                {
                  workingString = workingString + '\f';
                  break;
                }
              case 'n':
                {
                  workingString = workingString + '\n';
                  break;
                }
              case 'r':
                {
                  workingString = workingString + '\r';
                  break;
                }
              case 't':
                {
                  workingString = workingString + '\t';
                  break;
                }
              case 'v':
                {
                  workingString = workingString + '\v';
                  break;
                }
              case '\\':
                {
                  workingString = workingString + '\\';
                  break;
                }
              case '\'':
                {
                  workingString = workingString + '\'';
                  break;
                }
              case '"':
                {
                  workingString = workingString + '\"';
                  break;
                }
              case '?':
                {
                  workingString = workingString + '?';
                  break;
                }
              case 'x':       // followed by char code in hex
                {
                  state = 16; // next will be a char
                  strNum = "";
                  break;
                }
              default:
                {
                  // An octal escape takes one to three digits, e.g. \101 becomes A; other unlisted
                  // escaped characters are dropped with their backslash.
                  if (line[i] >= '0' && line[i] <= '7') //  oct number needs special escape capture and will not return us to normal mode, so check for it here
                  {
                    state = 8;
                    strNum = Convert.ToString(line[i]);
                  }
                  break;
                }
            }
          }
          else if (state == 8 && strNum != null)  // capturing oct number 
          {
            // The number ends at three digits or at the first non-octal character, which i-- below
            // makes the loop read again.
            if (strNum.Length < 3 && (line[i] >= '0' && line[i] <= '7'))
            {
              strNum = strNum + line[i];
            }
            else
            {
              // Errors from Convert.ToInt32 or Char.ConvertFromUtf32 are not caught, so they
              // propagate out of the constructor.
              try
              {
                num = Convert.ToInt32(strNum, 8);
                workingString = workingString + Char.ConvertFromUtf32(num);
              }
              finally
              {
                state = 0;  // return to normal modeafter oct number is done
              }
              i--;  // read the character that ended the number again
            }
          }
          else if (state == 16 && strNum != null) // capturing hex number
          {
            if (((line[i] >= '0' && line[i] <= '9') || (line[i] >= 'a' && line[i] <= 'f') || (line[i] >= 'A' && line[i] <= 'F')))
            {
              strNum = strNum + line[i];
            }
            else
            {
              if (strNum.Length > 0)
              {
                try
                {
                  num = Convert.ToInt32(strNum, 16);
                  workingString = workingString + Char.ConvertFromUtf32(num);
                }
                finally
                {
                  state = 0;  // return to normal modeafter hex number is done
                }
              }
              else
                state = 0;
              i--;  // read the character that ended the number again
            }
          }
        }

        // An unterminated string is discarded; if it was the only one, str stays null and the line
        // is rejected.
        if (terminatorFound)
        {
          if (str == null)
            str = workingString;
          else
            str = str + workingString;
        }

        while (i < line.Length && Char.IsWhiteSpace(line[i]))
        {
          i++;
        }
      }

      if (str == null)
        return false;

      return true;
    }
  }
}
