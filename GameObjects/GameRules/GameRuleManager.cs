/*
 * Holds two static, shared rule lists, one run before the game update and one after, and drives
 * each through two passes per frame: a check pass that calls Check on every non-null rule, then an
 * action pass that calls Action on those whose CriteriaMatched is set. Rules flagged RemoveMe are
 * queued in RemoveList during the action pass and dropped after it. A remove-all request flag
 * defers clearing a list until its action pass ends. OnlyActionAfterUpdateRules switches off both
 * passes of the before-update list.
 */
using System;
using System.Collections.Generic;

namespace GameObjects.GameRules
{
    public class GameRuleManager
    {
        public static List<GameRule> BeforeUpdateRules = new List<GameRule>();
        public static List<GameRule> AfterUpdateRules = new List<GameRule>();

        public static bool RemoveAllBeforeUpdateRuleRequested = false;
        public static bool RemoveAllAfterUpdateRuleRequested = false;

        /// <summary>
        /// When true, CheckAllBeforeUpdateRules and ActionAllBeforeUpdateRules do nothing;
        /// after-update rules still run.
        /// </summary>
        public static bool OnlyActionAfterUpdateRules = false;
        
        /// <summary>
        /// List.Remove drops only the first matching entry, so a rule added twice is still listed
        /// once afterwards.
        /// </summary>
        public static void RemoveBeforeUpdateRule(GameRule rule)
        {
            BeforeUpdateRules.Remove(rule);
        }

        public static void RemoveAfterUpdateRule(GameRule rule)
        {
            AfterUpdateRules.Remove(rule);
        }

        public static void RemoveAllRules()
        {
            RemoveAllBeforeUpdateRules();
            RemoveAllAfterUpdateRules();
        }

        /// <summary>
        /// The null guard recreates the list if the public field was set to null, so Clear never
        /// meets a null list.
        /// </summary>
        public static void RemoveAllBeforeUpdateRules()
        {
            if (BeforeUpdateRules == null)
            {
                BeforeUpdateRules = new List<GameRule>();
            }
            BeforeUpdateRules.Clear();
        }

        public static void RemoveAllAfterUpdateRules()
        {
            if (AfterUpdateRules == null)
            {
                AfterUpdateRules = new List<GameRule>();
            }
            AfterUpdateRules.Clear();
        }

        /// <summary>
        /// Duplicates and nulls are accepted; the passes skip null entries but run a duplicate once
        /// per entry.
        /// </summary>
        public static void AddBeforeUpdateRule(GameRule rule)
        {
            if (BeforeUpdateRules == null)
            {
                BeforeUpdateRules = new List<GameRule>();
            }
            BeforeUpdateRules.Add(rule);
        }

        public static void AddAfterUpdateRule(GameRule rule)
        {
            if (AfterUpdateRules == null)
            {
                AfterUpdateRules = new List<GameRule>();
            }
            AfterUpdateRules.Add(rule);
        }

        public static void CheckAllBeforeUpdateRules()
        {
            if (!OnlyActionAfterUpdateRules)
            {
                if (BeforeUpdateRules != null)
                {
                    // Count is read on each pass, so a Check that adds or removes rules does not
                    // raise the exception a foreach over the same list would.
                    for (int i = 0; i < BeforeUpdateRules.Count; i++)
                    {
                        GameRule rule = BeforeUpdateRules[i];
                        if (rule != null)
                        {
                            rule.Check();
                        }
                    }
                }
            }
        }

        public static void CheckAllAfterUpdateRules()
        {
            if (AfterUpdateRules != null)
            {
                for (int i = 0; i < AfterUpdateRules.Count; i++)
                {
                    GameRule rule = AfterUpdateRules[i];
                    if (rule != null)
                    {
                        rule.Check();
                    }
                }
            }
        }

        /// <summary>
        /// Shared by both action passes and holds the rules queued for removal; an entry is taken
        /// out of a rule list only if it is still flagged RemoveMe at that point.
        /// </summary>
        public static List<GameRule> RemoveList = new List<GameRule>();
  
        public static void ActionAllBeforeUpdateRules()
        {
            if (!OnlyActionAfterUpdateRules)
            {
                if (BeforeUpdateRules != null)
                {
                    for (int i = 0; i < BeforeUpdateRules.Count; i++)
                    {
                        GameRule rule = BeforeUpdateRules[i];
                        if (rule != null)
                        {
                            if (rule.CriteriaMatched)
                            {
                                // A pending remove-all request suppresses every action in this
                                // pass; the list itself is cleared after the loop.
                                if (!RemoveAllBeforeUpdateRuleRequested)
                                {
                                    if (rule != null)
                                    {
                                        rule.Action();
                                        if (rule.RemoveMe)
                                        {
                                            RemoveList.Add(rule);
                                        }
                                    }
                                }
                            }
                            if (rule.RemoveMe)
                            {
                                RemoveList.Add(rule);
                            }
                        }
                    }
                    // Removal waits until the loop has finished, so indexes in the action loop
                    // stay stable while rules act.
                    for (int j = 0; j < RemoveList.Count; j++)
                    {
                        if (RemoveList[j].RemoveMe == true)
                        {
                            BeforeUpdateRules.Remove(RemoveList[j]);
                        }
                    }
                    // The remove-all request is honoured only here, after the actions, and the
                    // flag is reset so the next pass runs normally.
                    if (RemoveAllBeforeUpdateRuleRequested == true)
                    {
                        RemoveAllBeforeUpdateRules();
                        RemoveAllBeforeUpdateRuleRequested = false;
                    }
                }
            }
        }

        /// <summary>
        /// Works like the before-update action pass, but is not gated by
        /// OnlyActionAfterUpdateRules.
        /// </summary>
        public static void ActionAllAfterUpdateRules()
        {
            if (AfterUpdateRules != null)
            {
                for (int i = 0; i < AfterUpdateRules.Count; i++)
                {
                    GameRule rule = AfterUpdateRules[i];
                    if (rule != null)
                    {
                        if (rule.CriteriaMatched)
                        {
                            if (!RemoveAllAfterUpdateRuleRequested)
                            {
                                rule.Action();
                                if (rule.RemoveMe == true)
                                {

                                    RemoveList.Add(rule);
                                }
                            }
                        }
                    }
                }
                for (int j = 0; j < RemoveList.Count; j++)
                {
                    if (RemoveList[j].RemoveMe == true)
                    {
                        AfterUpdateRules.Remove(RemoveList[j]);
                    }
                }
                if (RemoveAllAfterUpdateRuleRequested)
                {
                    RemoveAllAfterUpdateRules();
                    RemoveAllAfterUpdateRuleRequested = false;
                }
            }
        }
    }
}
