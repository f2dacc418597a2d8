using System;

namespace HtmlValidation
{
    public abstract class State : IState
    {
        // Even though C# requires accessors, the mValues
        //  object itself stays the same.
        //  so you can dot into the object that has
        //  all the public properties of the state
        protected StateValues mValues = null;

        // state constructor (called by derived states)
        protected State()
        {
            mValues = new StateValues();
        }

        // copy constructor, copies the state from the existing state
        protected State(State state)
        {
            // Shares the same StateValues object rather than copying it, so the text and position
            // carry over from one state to the next.
            mValues = state.mValues;
        }

        #region IState Members

        public abstract IState processText();

        #endregion

        /// <summary>
        /// State data object. Is passed along with each state only
        /// needs to be updated once
        /// </summary>
        public class StateValues
        {
            public string Text;
            public int TextPosition;
            public State CurrentState;
        }

    }

    public class PlainTextState : State
    {
        public PlainTextState(string text)
        {
            mValues.Text        = text;
            mValues.TextPosition = 0;
            mValues.CurrentState = this;
        }

        /// <summary>
        ///  called by another state, so its state values are shared
        /// </summary>
        public PlainTextState(State prevState) : base(prevState) { }

        #region IState Members

        public override IState processText()
        {
           // The search starts at TextPosition. In the sample, the '<' of "<em>" is found at 4,
           // and the position moves to 5.
           int found = 
               mValues.Text.IndexOfAny(new char[] { '<' }, mValues.TextPosition);

            if (found == -1)
            {
                // end of string we are done.
                return null;
            }
            Console.WriteLine("PlainText Index was {0}, char={1}", found, mValues.Text[found]);
            
            // Steps past the '<'. Because found is below Text.Length, the position never exceeds
            // Length, which IndexOfAny still accepts as a start index.
            mValues.TextPosition = found + 1;
            mValues.CurrentState = new HtmlTagState(this);

            return mValues.CurrentState;
        }

        #endregion
    }

    public class HtmlTagState : State
    {
        public HtmlTagState(State prevState) : base(prevState) 
        { 
        }

        #region IState Members

        public override IState processText()
        {
            // Only '>' ends a tag, so any further '<' is skipped. In the sample "<<<<>", the tag
            // opened at 32 closes at 36, and the later '>' at 40 is never reported.
            int found = 
                mValues.Text.IndexOfAny(new char[]{'>'}, mValues.TextPosition);

            if( found == -1 )
            {   // end of the text so we are done
                return null;
            }
            Console.WriteLine("HtmlTag Index was {0}, char={1}", found, mValues.Text[found]);
            
            mValues.TextPosition = found + 1;
            mValues.CurrentState = new PlainTextState(this);

            return mValues.CurrentState;
        }

        #endregion
    }

    /// <summary>
    /// This is the State interface
    /// GoF says, better to double dispatch state
    /// functions than to have conditional in the
    /// single state machine.
    /// processText is the double dispatched state
    /// </summary>
    public interface IState
    {
        /// <summary>
        /// Returns the next state to run, or null when no further delimiter remains.
        /// </summary>
        IState processText();
    }
}
