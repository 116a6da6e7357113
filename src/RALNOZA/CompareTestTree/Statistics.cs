/*
 * Tallies the delta attribute (Add, Change, Match, Remove) on nodes of a comparison report and
 * writes the tallies back as XML elements. Every caller shares two sets of static counters. The
 * current set holds one DetermineStatics pass, while the running set accumulates across passes and
 * recursive walks until ResetCount zeroes both. DetermineStatics counts one node's direct children
 * and folds them into the running set. GlobalStatistic either writes the running set out or walks
 * a whole subtree, adding into it directly.
 */
using System;

namespace RALNOZA.CompareTestTree
{
    class Statistics
    {
        /// <summary>
        /// Running totals, reachable both as these public fields and through the properties below,
        /// which read and write the same storage; they only grow until ResetCount.
        /// </summary>
        public static int addCount = 0;
        public static int removeCount = 0;
        public static int matchCount = 0;
        public static int changeCount = 0;
        public static int totalCount = 0;
        /// <summary>
        /// Counts for the most recent DetermineStatics pass only; each pass zeroes them first.
        /// </summary>
        public static int currentAddCount = 0;
        public static int currentRemoveCount = 0;
        public static int currentMatchCount = 0;
        public static int currentChangeCount = 0;
        public static int currentTotalCount = 0;

        public static int AddCount
        {
            get
            {
                return addCount;
            }
            set
            {
                addCount = value;
            }
        }
        public static int MatchCount
        {
            get
            {
                return matchCount;
            }
            set
            {
                matchCount = value;
            }
        }
        public static int RemoveCount
        {
            get
            {
                return removeCount;
            }
            set
            {
                removeCount = value;
            }
        }
        public static int ChangeCount
        {
            get
            {
                return changeCount;
            }
            set
            {
                changeCount = value;
            }
        }
        public static int TotalCount
        {
            get
            {
                return totalCount;
            }
            set
            {
                totalCount = value;
            }
        }
        public static int CurrentAddCount
        {
            get
            {
                return currentAddCount;
            }
            set
            {
                currentAddCount = value;
            }
        }
        public static int CurrentMatchCount
        {
            get
            {
                return currentMatchCount;
            }
            set
            {
                currentMatchCount = value;
            }
        }

        public static int CurrentRemoveCount
        {
            get
            {
                return currentRemoveCount;
            }
            set
            {
                currentRemoveCount = value;
            }
        }

        public static int CurrentChangeCount
        {
            get
            {
                return currentChangeCount;
            }
            set
            {
                currentChangeCount = value;
            }
        }

        public static int CurrentTotalCount
        {
            get
            {
                return currentTotalCount;
            }
            set
            {
                currentTotalCount = value;
            }
        }


        /// <summary>
        /// Counts only the direct children of parentNode, not deeper descendants, then appends five
        /// count elements to rootNode and adds the pass into the running totals.
        /// </summary>
        public static void DetermineStatics(System.Xml.XmlNode parentNode, ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement rootNode)
        {
            //Build the statistics node
            CurrentTotalCount = 0;
            CurrentChangeCount = 0;
            CurrentMatchCount = 0;
            CurrentRemoveCount = 0;
            CurrentAddCount = 0;
            
            System.Xml.XmlNodeList nodeList = parentNode.ChildNodes;
            for (int index = 0; index < nodeList.Count; index++)
            {
                try
                {
                    // Any child carrying delta counts toward the total, even with a value outside
                    // the four cases, so the total can exceed the sum of the categories; e.g.
                    // children with delta Add, Match, Match and Skip give total 4, Add 1, Match 2.
                    // Children without delta are not counted.
                    if (nodeList[index].Attributes["delta"] != null)
                    {
                        CurrentTotalCount++;

                        switch (nodeList[index].Attributes["delta"].Value)
                        {
                            case "Add": CurrentAddCount++;
                                break;
                            case "Change": CurrentChangeCount++;
                                break;
                            case "Match": CurrentMatchCount++;
                                break;
                            case "Remove": CurrentRemoveCount++;
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Wraps the failure in a plain Exception that keeps the message and carries
                    // the original as its inner exception.
                    throw new Exception(ex.Message, ex);
                }
            }

            //add the node
            System.Xml.XmlElement stats = xmlDoc.CreateElement("Add");
            // The elements are appended in the fixed order Add, Change, Remove, Match, TotalCount;
            // GlobalStatistic writes the same order, so readers of the report can rely on it.
            stats.InnerText = CurrentAddCount.ToString();
            rootNode.AppendChild(stats);

            stats = xmlDoc.CreateElement("Change");
            stats.InnerText = CurrentChangeCount.ToString();
            rootNode.AppendChild(stats);

            stats = xmlDoc.CreateElement("Remove");
            stats.InnerText = CurrentRemoveCount.ToString();
            rootNode.AppendChild(stats);

            stats = xmlDoc.CreateElement("Match");
            stats.InnerText = CurrentMatchCount.ToString();
            rootNode.AppendChild(stats);

            stats = xmlDoc.CreateElement("TotalCount");
            stats.InnerText = CurrentTotalCount.ToString();
            rootNode.AppendChild(stats);

            // Because each pass is folded into the running totals, counting the same children
            // again, here or through the recursive GlobalStatistic, adds them to the totals a
            // second time.
            TotalCount += CurrentTotalCount;
            AddCount += CurrentAddCount;
            ChangeCount += CurrentChangeCount;
            RemoveCount += CurrentRemoveCount;
            MatchCount += CurrentMatchCount;
        }

        /// <summary>
        /// Writes the running totals, not the current pass, as the same five elements; call it
        /// after all passes or walks whose counts it should include.
        /// </summary>
        public static void GlobalStatistic(ref System.Xml.XmlDocument xmlDoc, ref System.Xml.XmlElement rootNode)
        {
            //add the node
            System.Xml.XmlElement stats = xmlDoc.CreateElement("Add");
            stats.InnerText = AddCount.ToString();
            rootNode.AppendChild(stats);

            stats = xmlDoc.CreateElement("Change");
            stats.InnerText = ChangeCount.ToString();
            rootNode.AppendChild(stats);

            stats = xmlDoc.CreateElement("Remove");
            stats.InnerText = RemoveCount.ToString();
            rootNode.AppendChild(stats);

            stats = xmlDoc.CreateElement("Match");
            stats.InnerText = MatchCount.ToString();
            rootNode.AppendChild(stats);

            stats = xmlDoc.CreateElement("TotalCount");
            stats.InnerText = TotalCount.ToString();
            rootNode.AppendChild(stats);
        }

        /// <summary>
        /// Walks the whole subtree depth first, children before the node itself, so parentNode is
        /// counted too when it has delta; counts go straight into the running totals and leave the
        /// current counters untouched.
        /// </summary>
        public static void GlobalStatistic(System.Xml.XmlNode parentNode)
        {
            //Build the statistics node
            if (parentNode.HasChildNodes)
            {
                System.Xml.XmlNodeList nodeList = parentNode.ChildNodes;
                for (int index = 0; index < nodeList.Count; index++)
                {
                    GlobalStatistic(nodeList[index]);
                }
            }
            try
            {
                // Attributes is null for nodes such as text or comments, so this check keeps those
                // from failing when the recursion reaches them.
                if (parentNode.Attributes != null && parentNode.Attributes["delta"] != null)
                {
                    TotalCount++;

                    switch (parentNode.Attributes["delta"].Value)
                    {
                        case "Add": AddCount++;
                            break;
                        case "Change": ChangeCount++;
                            break;
                        case "Match": MatchCount++;
                            break;
                        case "Remove": RemoveCount++;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Zeroes both sets; without it the running totals carry over from earlier reports into the
        /// next one.
        /// </summary>
        public static void ResetCount()
        {
            CurrentTotalCount = 0;
            CurrentChangeCount = 0;
            CurrentMatchCount = 0;
            CurrentRemoveCount = 0;
            CurrentAddCount = 0;

             TotalCount = 0;
             ChangeCount = 0;
             MatchCount = 0;
             RemoveCount = 0;
             AddCount = 0;
        }
    }
}
