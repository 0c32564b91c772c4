/*
 * Splits a string on a delimiter that may be several characters long by consuming it from the
 * front. Each GetNextToken call returns the text before the next delimiter, then drops that text
 * and the delimiter from the stored string, so HasMoreTokens turns false once nothing is left.
 * GetTokenCount only counts and leaves the string untouched. WELRIFENAddress uses both to break
 * addresses into pairs.
 */
using System;

class StringTokenizer
{
    public StringTokenizer(string str, string delim)
    {
        sentence_ = str;
        delim_ = delim;
    }

    public int GetTokenCount()
    {
        int numOfTokens = 0;
        int len = sentence_.Length;

        if (len > 0)
        {
            int pos = 0;
            int idx = 0;
            do
            {
                idx = sentence_.IndexOf(delim_, pos);
                if (idx != -1)
                {
                    numOfTokens++;
                    pos = idx + delim_.Length;
                }
                else
                {
                    break;
                }
            } while (pos < len);
            // The token count is the number of delimiters plus one, so "a=" counts 2 and "a"
            // counts 1; an empty string skips the loop and counts 0.
            numOfTokens = numOfTokens + 1;
        }

        return numOfTokens;
    }

    public bool HasMoreTokens()
    {
        return sentence_.Length > 0;
    }

    public string GetNextToken()
    {
        if (sentence_.Length == 0)
        {
            return string.Empty;
        }

        string retVal = "";
        int pos = sentence_.IndexOf(delim_, 0);

        if (pos != -1)
        {
            retVal = sentence_.Substring(0, pos);
            sentence_ = sentence_.Substring(pos + delim_.Length, sentence_.Length - (pos + delim_.Length));
        }
        else
        {
            retVal = sentence_.Substring(0, sentence_.Length);
            sentence_ = string.Empty;
        }

        return retVal;
    }

    public string GetFilteredNextToken(string filterStr)
    {
        string retValue = GetNextToken();
        int pos = 0;

        while ((pos = retValue.IndexOf(filterStr, pos)) != -1)
        {
            retValue = retValue.Replace(filterStr, string.Empty);
        }

        return retValue;
    }

    private string sentence_;
    private string delim_;
}
