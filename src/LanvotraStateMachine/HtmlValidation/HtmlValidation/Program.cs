/*
 * Runs a scanner that alternates plain-text and tag states, starting in plain-text over the input
 * and calling each returned state's processText until one returns null.
 */
using System;

namespace HtmlValidation
{
    class Program : IState
    {
        static void Main(string[] args)
        {
            string test = @"The <em>quick</em> brown fox... <<<<> 5 > 2";

            Program p = new Program(test);
            p.processText();
            Console.ReadKey();
        }

        IState mConcreteState = null;
        private Program(string text)
        {
            mConcreteState = new PlainTextState(text);
        }

        #region IState Members

        public IState processText()
        {
            // Each step moves the shared position past the next '<' or '>'; for the test string it
            // first finds index 4, then 7.
            for (IState state = mConcreteState; 
                state != null; 
                state = state.processText())
            {
                // do nothing, loop will terminate when all text is processed.
            }
            return null;
        }

        #endregion
    }
}
