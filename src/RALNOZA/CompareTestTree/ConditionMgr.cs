using System;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace RALNOZA.CompareTestTree
{
    /// <summary>
    /// Used to resolve compound conditions.
    /// </summary>
    [Serializable]
    public class ConditionMgr
    {
        /// <summary>
        /// A token type
        /// </summary>
        [Serializable]
        enum TokenType
        {
            OpParen = 0,
            ClsParen = 1,
            AndOrNot = 2,
            And,
            Or,
            Not,
            Condition
        }

        /// <summary>
        /// Maintains a token and its type so that we can ensure the validity
        /// of the compound condition expressions.
        /// </summary>
        [Serializable]
        private class TokenTypePair
        {
            private string token;
            private TokenType type;

            public TokenTypePair( string token, TokenType type )
            {
                this.token = token;
                this.type = type;
            }

            public string Token { get { return token; } }
            public TokenType Type { get { return type; } }
        }

        string expression;
        List<TokenTypePair> fullParenExpr;
        List<BaseCondition> conditions;
        PostConditionActions action;
        bool negateResult;
        string branchTextIndex = "";

        // If true, then the condition mgr is valid, else it is 
        // considered to be "commented out" and will not be valid for
        // execution.
        bool enabled = true;

        public ConditionMgr()
        {
            this.Expression = "";
            this.fullParenExpr = new List<TokenTypePair>();
            this.conditions = new List<BaseCondition>();
        }

        public ConditionMgr(string expression) : this()
        {
            this.Expression = expression;
        }
        public string Expression
        {
            get
            {
                return expression;
            }
            set
            {
                expression = value;
            }
        }

        public List<BaseCondition> Conditions
        {
            get
            {
                return conditions;
            }
            set
            {
                conditions = value;
            }
        }

        public string FullParenExpression
        {
            get
            {
                StringBuilder fullParen = new StringBuilder();

                foreach (TokenTypePair pair in fullParenExpr)
                {
                    fullParen.Append(pair.Token);
                    fullParen.Append(" ");
                }

                return fullParen.ToString();
            }
        }

        /// <summary>
        /// Returns true if all conditions are valid and the manager is enabled.
        /// </summary>
        public bool IsValid
        {
            get
            {
                bool isValid = true;

                foreach (BaseCondition condition in this.Conditions)
                {
                    if (!condition.IsValid)
                    {
                        isValid = false;
                        break;
                    }
                }

                if (!this.Enabled)
                    isValid = false;

                return isValid;
            }
        }
        public bool NegateResult
        {
            get
            {
                return negateResult;
            }
            set
            {
                negateResult = value;
            }
        }

        public PostConditionActions Action
        {
            get
            {
                return action;
            }
            set
            {
                action = value;
            }
        }

        /// <summary>
        /// The Node Id for setting the index into a post branch condition.
        /// </summary>
        public string BranchTestIndex
        {
            get
            {
                return branchTextIndex;
            }
            set
            {
                branchTextIndex = value;
            }
        }

        /// <summary>
        /// Determines if this condition mgr is "enabled" or "disabled".
        /// If disabled it is like not having it set in the first place.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }
    }
}
