/*
 * Scores how far a record-system name in the form LAST,FIRST MIDDLE is from a certificate name.
 * The constructor parses the three parts. DistanceFrom splits both names into upper-case words and
 * passes them to ComparisonResult, which measures every record word against every certificate
 * word, pairs the words one to one, and then lets two record words count as exact when joined they
 * equal one certificate word or a pair of them. The score is the sum of the per-word distances, so
 * 0 means every record word is accounted for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace EvneRix.Common
{
    public class RpmsName
    {
        /// <summary>
        /// Splits names into words, so 'SMITH-JONES' gives SMITH and JONES.
        /// </summary>
        private static readonly char[] NameDelimiters = new char[] { ' ', ',', '-', '.', ':', ';' };
        /// <summary>
        /// Used only to trim the middle-name remainder in ParseMiddleName.
        /// </summary>
        private static readonly char[] NameTrimChars = new char[] { ' ', '\t', '\n', '\r', '.', ',' };

        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }

        class ComparisonResult
        {
            public IndividualResult SubjectToTarget { get; set; }
            public IndividualResult TargetToSubject { get; set; }

            /// <summary>
            /// Only the subject-to-target direction is built here, and composite matching runs
            /// after the exclusive pairing done inside GenerateFor.
            /// </summary>
            public ComparisonResult(IEnumerable<string> a, IEnumerable<string> b)
            {
                this.SubjectToTarget = GenerateFor(a, b);
                this.SubjectToTarget.MarkCompositeMatches();
            }

            /// <summary>
            /// Returns the smaller total of the directions that are present, SubjectToTarget's
            /// total when TargetToSubject is null, and 999 when both are null.
            /// </summary>
            public int MinimumDistanceFound
            {
                get
                {
                    int? subjectToTargetDistance = SubjectToTarget?.TotalDistance;
                    if (subjectToTargetDistance == null)
                        return TargetToSubject?.TotalDistance ?? 999;
                    if (TargetToSubject != null && TargetToSubject.TotalDistance < subjectToTargetDistance)
                        return TargetToSubject.TotalDistance;
                    return (int)subjectToTargetDistance;
                }
            }

            public static IndividualResult GenerateFor(IEnumerable<string> subjects, IEnumerable<string> targets)
            {
                return IndividualResult.GenerateFor(subjects, targets);
            }

            public class IndividualResult
            {
                public List<SubjectWord> SubjectWords { get; set; }
                public List<TargetWord> Targets { get; set; }

                /// <summary>
                /// Sums each subject word's override, or when it has none its smallest comparison
                /// distance. Null SubjectWords gives 0.
                /// </summary>
                public int TotalDistance
                {
                    get
                    {
                        return SubjectWords?
                            .Sum(x => x.DistanceOverride ?? x.Comparisons.Min(y => y.Distance)) ?? 0;
                    }
                }

                private IndividualResult(IEnumerable<string> subjects, IEnumerable<string> targets)
                {
                    SubjectWords = SubjectWord.From(subjects);
                    Targets = TargetWord.From(targets);
                }

                /// <summary>
                /// The order matters: BuildComparisons fills the distance-sorted lists that
                /// MarkDistancesByExclusiveMatches walks.
                /// </summary>
                public static IndividualResult GenerateFor(IEnumerable<string> subjects, IEnumerable<string> targets)
                {
                    var r = new IndividualResult(subjects, targets);
                    r.BuildComparisons();
                    r.MarkDistancesByExclusiveMatches();
                    return r;
                }

                /// <summary>
                /// Gives two unresolved subject words distance 0 when their concatenation, in
                /// either order, equals one target word or the join of two target words. For
                /// example, DELA and CRUZ against DE and LACRUZ both become 0 through DELACRUZ.
                /// </summary>
                public void MarkCompositeMatches()
                {
                    List<SubjectWord> subjects = SubjectWords;
                    List<TargetWord> targets = Targets;

                    bool[] subjectUsed = new bool[SubjectWords.Count()];
                    // Words already matched exactly (override 0) take no part, while words without
                    // an override are treated as unresolved.
                    var subjectWords = subjects
                        .Where(x => (x.DistanceOverride ?? 1) != 0)
                        .ToList();
                    // Every ordered join of two distinct target words, so a subject pair can match
                    // a target that was split the other way.
                    var targetComposites = GetCompositePairs(targets.Select(x => x.Word));

                    for (int subjectIndex = 0; subjectIndex < subjectWords.Count; subjectIndex++)
                    {
                        if (subjectUsed[subjectWords[subjectIndex].WordIndex]) continue;
                        string subjectName = subjectWords[subjectIndex].Word;

                        for (int subjCompositeIndex = subjectIndex + 1;
                            subjCompositeIndex < subjectWords.Count; subjCompositeIndex++)
                        {
                            string toCheck = subjectWords[subjCompositeIndex].Word;
                            var matchingSingleTargets = targets.Where(x => x.Word.Equals(subjectName + toCheck) || x.Word.Equals(toCheck + subjectName));
                            var matchingCompositeTargets = targetComposites.Where(x => x.Equals(subjectName + toCheck) || x.Equals(toCheck + subjectName));
                            if (matchingSingleTargets.Any() || matchingCompositeTargets.Any())
                            {
                                subjectWords[subjectIndex].DistanceOverride = 0;
                                subjectWords[subjCompositeIndex].DistanceOverride = 0;
                                subjectUsed[subjectWords[subjectIndex].WordIndex] = subjectUsed[subjectWords[subjCompositeIndex].WordIndex] = true;
                            }
                        }
                    }
                }

                /// <summary>
                /// Measures each subject word against every target and sorts each subject's
                /// comparisons by ascending distance. The pairing step depends on that order.
                /// </summary>
                public void BuildComparisons()
                {
                    foreach (var subject in SubjectWords)
                    {
                        foreach (var target in Targets)
                        {
                            // Identical words skip the Levenshtein computation and get 0 directly.
                            var distance = subject.Word.Equals(target.Word) ? 0 : LevenshteinComparison.GetDistance(subject.Word, target.Word);
                            var comparison = new WordDistance(target.Word, distance, target.Index);
                            subject.Comparisons.Add(comparison);
                        }
                        subject.Comparisons = subject.Comparisons.OrderBy(x => x.Distance).ToList();
                    }
                }

                /// <summary>
                /// Adds the middle name as an extra subject word that costs 0 when a target left
                /// unpaired by the exclusive matching starts with its initial, and 1 otherwise. The
                /// caller guarantees a non-empty name, because indexing [0] would throw on an empty
                /// one.
                /// </summary>
                public void AccountForMiddleInitial(string middleName)
                {
                    char middleInitial = middleName.ToUpper()[0];
                    int distance = 1;

                    // Targets already claimed by a subject are excluded, so the first-name or
                    // last-name word cannot also satisfy the initial.
                    var remainingTargets = Targets
                        .Where(target => !SubjectWords.Any(x => x.MatchedToTargetIndex == target.Index))
                        .Select(target => target.Word);

                    if (remainingTargets.Any(x => x[0] == middleInitial))
                        distance = 0;
                    SubjectWords.Add(SubjectWord.ForMiddleInitial(middleName, distance));
                }

                /// <summary>
                /// Pairs each subject with at most one target. In list order, each subject takes
                /// the cheapest free target for which no other unmatched subject is closer. For
                /// example, subjects JON and SMITH against SMITH and JOHN pair JON with JOHN (1)
                /// and SMITH with SMITH (0).
                /// </summary>
                void MarkDistancesByExclusiveMatches()
                {
                    int[] distances = new int[SubjectWords.Count];
                    bool[] targetUsed = new bool[Targets.Count];

                    for (int i = 0; i < SubjectWords.Count; i++)
                    {
                        var subject = SubjectWords[i];
                        // When every target is taken, or there are none, a leftover subject costs
                        // its full length, so an extra five-letter record word adds 5.
                        if (targetUsed.All(x => x))  
                            subject.DistanceOverride = subject.Word.Length;
                        else
                        {
                            // A subject already paired keeps its target and distance and reserves
                            // that target.
                            if (subject.MatchedToTargetIndex != -1)
                            {
                                int matchedTarg = subject.MatchedToTargetIndex;
                                targetUsed[matchedTarg] = true;
                                subject.DistanceOverride = subject.ComparisonWithIndex(matchedTarg).Distance;
                                continue;
                            }

                            int index;
                            int nearestWordIndex = -1;
                            for (index = 0; index < Targets.Count; index++)
                            {
                                var nearestFinding = subject.Comparisons[index];
                                if (targetUsed[nearestFinding.WordIndex])
                                    continue;
                                var findings = SubjectWords.Where(x => x.MatchedToTargetIndex == -1);
                                // OrderBy is stable, so on a tie the earliest unmatched subject in
                                // SubjectWords counts as closest. The current subject is itself
                                // among the candidates.
                                var findingClosestToNearestWord = findings.OrderBy(x => x.ComparisonWithIndex(nearestFinding.WordIndex).Distance).First();

                                if (subject == findingClosestToNearestWord)
                                    break;

                                nearestWordIndex = nearestFinding.WordIndex;
                            }
                            // When no candidate was claimed, index is replaced by the position, in
                            // this subject's comparisons, of the first target that is neither used
                            // nor matched.
                            if (index == Targets.Count)
                            {
                                for (int targetIndex = 0; targetIndex < targetUsed.Length; targetIndex++)
                                {
                                    // subject wasn't paired with a nearest neighbor, so pick the first one available
                                    if (!targetUsed[targetIndex] && !SubjectWords.Any(x => x.MatchedToTargetIndex == Targets[targetIndex].Index))
                                    {
                                        index = subject.Comparisons.IndexOf(subject.ComparisonWithIndex(Targets[targetIndex].Index));
                                        break;
                                    }
                                }
                            }
                            // The entry at index in this subject's distance-sorted comparisons
                            // becomes its match, its distance becomes the override, and its target
                            // is reserved for later subjects.
                            var targ = subject.Comparisons[index];
                            subject.MatchedToTargetIndex = targ.WordIndex;
                            subject.DistanceOverride = targ.Distance;
                            targetUsed[targ.WordIndex] = true;
                        }
                    }
                }
            }

            public class SubjectWord
            {
                public string Word { get; set; }
                public int WordIndex { get; set; }
                /// <summary>
                /// -1 means not yet paired with a target.
                /// </summary>
                public int MatchedToTargetIndex { get; set; } = -1;
                /// <summary>
                /// When set, this replaces the smallest comparison distance in TotalDistance.
                /// </summary>
                public int? DistanceOverride { get; set; }
                public List<WordDistance> Comparisons { get; set; } = new List<WordDistance>();

                /// <summary>
                /// Holds a single comparison carrying the precomputed cost, and its WordIndex stays
                /// 0.
                /// </summary>
                public static SubjectWord ForMiddleInitial(string middleName, int distance)
                {
                    return new SubjectWord
                    {
                        Word = middleName,
                        Comparisons = new List<WordDistance>
                        {
                            new WordDistance(middleName, distance)
                        }
                    };
                }
                /// <summary>
                /// WordIndex records the word's position in the source sequence.
                /// </summary>
                public static List<SubjectWord> From(IEnumerable<string> source)
                {
                    int count = source.Count();
                    List<SubjectWord> res = new List<SubjectWord>();
                    for (int i = 0; i < count; i++)
                    {
                        res.Add(new SubjectWord { Word = source.ElementAt(i), WordIndex = i });
                    }
                    return res;
                }

                /// <summary>
                /// Throws IndexOutOfRangeException when this word has no comparison with that
                /// target position.
                /// </summary>
                public WordDistance ComparisonWithIndex(int index)
                {
                    foreach (var comp in Comparisons)
                        if (comp.WordIndex == index) return comp;
                    throw new IndexOutOfRangeException();
                }
            }
            /// <summary>
            /// One subject-to-target measurement. The two-argument constructor leaves WordIndex at
            /// 0.
            /// </summary>
            public class WordDistance
            {
                public string Word { get; set; }
                public int WordIndex { get; set; }
                public int Distance { get; set; }

                public WordDistance(string word, int distance)
                {
                    Word = word;
                    Distance = distance;
                }
                public WordDistance(string word, int distance, int index)
                {
                    Word = word;
                    Distance = distance;
                    WordIndex = index;
                }
            }

            /// <summary>
            /// A certificate word and its position, which is the index used by targetUsed and
            /// MatchedToTargetIndex.
            /// </summary>
            public class TargetWord
            {
                public string Word { get; set; }
                public int Index { get; set; }
                public TargetWord(string value, int index)
                {
                    Word = value;
                    Index = index;
                }
                public static List<TargetWord> From(IEnumerable<string> source)
                {
                    int count = source.Count();
                    List<TargetWord> res = new List<TargetWord>();
                    for (int i = 0; i < count; i++)
                    {
                        res.Add(new TargetWord(source.ElementAt(i), i));
                    }
                    return res;
                }
            }
        }

        /// <summary>
        /// Each parser needs a comma in the name. Without one, ParseLastName throws.
        /// </summary>
        public RpmsName(string rpmsName)
        {
            FirstName = ParseFirstName(rpmsName);
            LastName = ParseLastName(rpmsName);
            MiddleName = ParseMiddleName(rpmsName);
        }

        /// <summary>
        /// Computes the distance between the RPMS Name and a name from a certificate
        /// </summary>
        /// <param name="fullCertName">The name from the certificate.</param>
        /// <param name="midNameOption">Controls how a middle name found in the certificate will be handled.</param>
        public int DistanceFrom(string fullCertName, MiddleNameOption midNameOption)
        {
            // normalize certificate name
            string piv = RemovePivPostfix(fullCertName).ToUpper();

            // derive a set of words from each name
            var delimitedCertName = piv
                .Split(NameDelimiters)
                .Where(x => !string.IsNullOrEmpty(x))
                .ToList();
            // Record words come only from the first and last names. Union drops a repeated word,
            // and non-letters are stripped from record words but not from certificate words.
            var delimitedRpmsName = FirstName.ToUpper().Split(NameDelimiters)
                .Union(LastName.ToUpper().Split(NameDelimiters))
                .Select(x => RemoveNonLetters(x))
                .Where(x => !string.IsNullOrEmpty(x))
                .ToList();
            
            // if the full cert name will include the middle name, include it
            if (midNameOption == MiddleNameOption.All)
            {
                // A null middle name adds an empty word here.
                delimitedRpmsName.Add(MiddleName?.ToUpper() ?? "");
            }

            var comp = new RpmsName.ComparisonResult(delimitedRpmsName, delimitedCertName);

            // With the Initial option only the first letter of the middle name is checked, and
            // only against certificate words left unpaired. Options other than All and Initial
            // leave the middle name out.
            if (midNameOption == MiddleNameOption.Initial && !string.IsNullOrEmpty(MiddleName))
            {
                comp.SubjectToTarget.AccountForMiddleInitial(MiddleName);
            }

            // For SMITH,JOHN A against 'JOHN A. SMITH' with Initial, JOHN and SMITH pair exactly
            // and the leftover word A starts with the initial, so the result is 0.
            return comp.MinimumDistanceFound;
        }

        #region Parse RPMS names
        /// <summary>
        /// Takes the text after the comma, skipping spaces, up to the next space or the end.
        /// 'SMITH, JOHN A' gives JOHN. A name that ends at the comma makes the space-skipping loop
        /// index past the end and throw.
        /// </summary>
        public static string ParseFirstName(string fullRpmsName)
        {
            string fullString = fullRpmsName.Trim();
            int fn_endDelimiter = fullString.IndexOf(',') + 1;
            while (fullString[fn_endDelimiter] == ' ') fn_endDelimiter++;
            int fn_len = (fullString.IndexOf(' ', fn_endDelimiter)) - fn_endDelimiter;

            // No space after the first name means it runs to the end of the text.
            if (fn_len < 0) fn_len = fullString.Length - fn_endDelimiter;
            string firstName = fullString.Substring(fn_endDelimiter, fn_len);
            return firstName.Trim();
        }

        /// <summary>
        /// Everything before the first comma, trimmed. Without a comma, Substring receives -1 and
        /// throws.
        /// </summary>
        public static string ParseLastName(string fullRpmsName)
        {
            string fullString = fullRpmsName.Trim();
            var last = fullString.Substring(0, fullString.IndexOf(','));
            return last.Trim();
        }

        /// <summary>
        /// Returns the word after the first name, stripped to letters, so 'SMITH,JOHN A. B' gives
        /// A. It returns an empty string when nothing follows the first name.
        /// </summary>
        public static string ParseMiddleName(string fullRpmsName)
        {
            string fullString = fullRpmsName.Trim();
            int fn_endDelimiter = fullString.IndexOf(',') + 1;
            while (fullString[fn_endDelimiter] == ' ') fn_endDelimiter++;

            int mn_endIndex = fullString.IndexOf(' ', fn_endDelimiter);
            if (mn_endIndex == -1)
                return string.Empty;
            // Trimming both ends removes the separating space and any dots or commas around the
            // remainder.
            string middleName = fullString.Substring(mn_endIndex).Trim(NameTrimChars);
            int extra = middleName.IndexOf(' ');
            // A single remaining word is returned with only whitespace trimmed, so letters are not
            // filtered on this path.
            if (extra == -1) return middleName.Trim();
            middleName = middleName.Substring(0, extra);

            return RemoveNonLetters(middleName);
        }
        #endregion


        /// <summary>
        /// Keeps only characters for which char.IsLetter is true, so 'O'NEIL' becomes ONEIL.
        /// </summary>
        public static string RemoveNonLetters(string input)
        {
            StringBuilder result = new StringBuilder();
            foreach (char c in input)
            {
                if (char.IsLetter(c))
                    result.Append(c);
            }
            return result.ToString();
        }

        /// <summary>
        /// Returns both orders of every pair of distinct words, so n words give n·(n−1) strings,
        /// and three words give six.
        /// </summary>
        private static List<string> GetCompositePairs(IEnumerable<string> input)
        {
            List<string> orders = new List<string>();
            int count = input.Count();
            for (int i = 0; i < count; i++)
            {
                for (int j = i + 1; j < count; j++)
                {
                    var a = input.ElementAt(i);
                    var b = input.ElementAt(j);
                    orders.Add(a + b);
                    orders.Add(b + a);
                }
            }
            return orders;
        }

        /// <summary>
        /// Cuts the name at the first ' -S', so 'JOHN SMITH -S' becomes 'JOHN SMITH'. A name
        /// without that text is returned unchanged.
        /// </summary>
        public static string RemovePivPostfix(string input)
        {
            int index = input.IndexOf(" -S");
            if (index == -1) return input;
            return input.Substring(0, index);
        }
    }
}
