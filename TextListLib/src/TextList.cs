using Microsoft.Xna.Framework.Content;
using System.Collections.Generic;

namespace TextListLib
{
    public class TextList
    {
        public List<string> TextData;

        /// <summary>
        /// Creates an empty TextList.
        /// </summary>
        public TextList()
        {
            TextData = new List<string>();
        }

        /// <summary>
        /// Creates a new List<string> for the data, which has a capacity of the length specified in the first 32bit 
        /// of the file being read. Then it iterates through this length and reads the next string,
        /// adding it to TextData.
        /// 
        /// The format of the file is this:
        /// 
        /// A 32bit number giving the amount of lines to follow.
        /// Each line as a length-prefixed string.
        /// </summary>
        /// <param name="reader"></param>
        internal TextList(ContentReader reader)
        {
            int length = reader.ReadInt32();
            // A negative count throws here; a count of zero gives an empty list and reads nothing
            // further.
            TextData = new List<string>(length);

            for (int i = 0; i < length; i++)
            {
                // Lines are read in stored order, so list index matches file order.
                TextData.Add(reader.ReadString());
            }
        }
    }
}
