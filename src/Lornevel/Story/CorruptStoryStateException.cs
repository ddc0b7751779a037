/*
 * Exception type carrying a message about corrupt story state.
 */
using System;

namespace Lornevel.Story
{
    public class CorruptStoryStateException : Exception
    {
        public CorruptStoryStateException(string message) : base(message)
        {
        }
    }
}
