// Stand-in for the Unity engine: Assertions.AssertionException, a failed assertion when exceptions are on.
namespace UnityEngine.Assertions
{
    public class AssertionException : UnityException
    {
        private readonly string m_UserMessage;

        public AssertionException(string message, string userMessage)
            : base(message)
        {
            m_UserMessage = userMessage;
        }

        public override string Message
        {
            get
            {
                string message = base.Message;
                if (m_UserMessage != null)
                {
                    message = message + "\n" + m_UserMessage;
                }
                return message;
            }
        }
    }
}
