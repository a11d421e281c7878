/*
 * Deserializes a TextList from compiled content by passing the stream to TextList's internal
 * constructor.
 */
using Microsoft.Xna.Framework.Content;

namespace TextListLib
{
    public class TextListReader : ContentTypeReader<TextList>
    {
        protected override TextList Read(ContentReader input, TextList existingInstance)
        {
            // existingInstance is ignored, so each read builds a new TextList.
            return new TextList(input);
        }
    }
}
