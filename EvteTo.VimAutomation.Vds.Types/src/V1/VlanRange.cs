/*
 * Parses and formats VLAN ID ranges. VlanRange holds one start/end pair read from text such as
 * "10-20" or "100", and VlanRangeList keeps an ordered list of such ranges read from
 * comma-separated text like "1-5,10". TryParse reports failure through its return value and a null
 * result, while each string-taking constructor runs the matching TryParse and throws
 * FormatException when it returns false. ToString on both types writes the same delimiters back,
 * so its output parses again to the same bounds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EvteTo.VimAutomation.Vds.Types.Resources;

namespace EvteTo.VimAutomation.Vds.Types.V1
{
    public class VlanRange
    {
        /// <summary>
        /// Used both to split input and to write ToString output, which keeps the two formats
        /// matched.
        /// </summary>
        public const char RangeDelimiter = '-';

        public int StartVlanId { get; protected set; }

        public int EndVlanId { get; protected set; }

        /// <summary>
        /// Splits on '-' and trims each part: one part gives a single-ID range, so " 100 " becomes
        /// 100-100, and " 10 - 20 " becomes 10-20. Three or more parts, an empty part or a
        /// non-integer fails, so "-5" splits into "" and "5" and returns false. Bounds are kept as
        /// given, so "20-10" yields start 20, end 10. A null range throws NullReferenceException at
        /// Split.
        /// </summary>
        public static bool TryParse(string range, out VlanRange result)
        {
            result = null;
            string[] parts = range.Split(RangeDelimiter);
            if (parts.Length != 2 && parts.Length != 1)
            {
                return false;
            }

            string startStr = parts[0].Trim();
            bool success = false;
            int start;
            int end;
            if (int.TryParse(startStr, out start))
            {
                if (parts.Length == 2)
                {
                    string endStr = parts[1].Trim();
                    success = int.TryParse(endStr, out end);
                }
                else
                {
                    end = start;
                    success = true;
                }

                if (success)
                {
                    result = new VlanRange(start, end);
                }
            }
            return success;
        }

        /// <summary>
        /// Parses each string in order and stops at the first failure, leaving result null even if
        /// earlier items parsed; an empty sequence succeeds with an empty list.
        /// </summary>
        public static bool TryParse(IEnumerable<string> rangeAsStrings, out IList<VlanRange> result)
        {
            result = null;
            var success = true;
            var list = new List<VlanRange>();
            foreach (var rangeString in rangeAsStrings)
            {
                VlanRange parsed;
                if (!TryParse(rangeString, out parsed))
                {
                    success = false;
                    break;
                }
                list.Add(parsed);
            }
            
            if (success)
            {
                result = list;
            }
            return success;
        }

        public VlanRange(int startVlanId, int endVlanId)
        {
            StartVlanId = startVlanId;
            EndVlanId = endVlanId;
        }

        public VlanRange(string rangeAsString)
        {
            VlanRange parsed;
            if (!TryParse(rangeAsString, out parsed))
            {
                throw new FormatException(string.Format(Strings.Vds_Types_VlanRange_TryParse_FormatException, rangeAsString));
            }
            
            StartVlanId = parsed.StartVlanId;
            EndVlanId = parsed.EndVlanId;
        }

        /// <summary>
        /// Always writes both bounds, so a single ID 100 prints as "100-100", which TryParse reads
        /// back as the same range.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}{1}{2}", StartVlanId, RangeDelimiter, EndVlanId);
        }
    }

    public class VlanRangeList : IList<VlanRange>
    {
        public const string Delimiter = ",";
        private readonly IList<VlanRange> _list;

        public static bool TryParse(string rangesAsString, out VlanRangeList result)
        {
            result = null;
            IList<VlanRange> list;
            if (TryParseAsList(rangesAsString, out list))
            {
                result = new VlanRangeList(list);
                return true;
            }
            return false;
        }

        public static bool TryParseAsList(string rangesAsString, out IList<VlanRange> result)
        {
            // Splits on ',' only, so "1-5,10" gives ranges 1-5 and 10-10. An empty string or a
            // trailing comma leaves an empty part, which fails the whole parse.
            var rangeStrings = rangesAsString.Split(Delimiter[0]);
            return VlanRange.TryParse(rangeStrings, out result);
        }

        public VlanRangeList(string rangeAsString)
        {
            if (rangeAsString == null)
            {
                throw new ArgumentNullException("rangeAsString");
            }
            
            IList<VlanRange> list;
            if (!TryParseAsList(rangeAsString, out list))
            {
                throw new FormatException(string.Format(Strings.Vds_Types_VlanRangeList_TryParse_FormatException, rangeAsString));
            }
            _list = list;
        }

        /// <summary>
        /// Each argument is one range, not a comma list: "1,2" as one element has no '-' and fails
        /// int parsing, so the constructor throws FormatException.
        /// </summary>
        public VlanRangeList(params string[] rangesAsString)
            : this((IEnumerable<string>) rangesAsString)
        {
            
        }

        public VlanRangeList(IEnumerable<string> rangesAsString)
        {
            if (rangesAsString == null)
            {
                throw new ArgumentNullException("rangesAsString");
            }

            IList<VlanRange> ranges;
            if (!VlanRange.TryParse(rangesAsString, out ranges))
            {
                throw new FormatException(string.Format(Strings.Vds_Types_VlanRange_TryParse_FormatEnumException));
            }
            _list = ranges;
        }

        /// <summary>
        /// Copies the ranges into a new list, so later changes to the source sequence do not reach
        /// this one.
        /// </summary>
        public VlanRangeList(IEnumerable<VlanRange> ranges)
        {
            _list = new List<VlanRange>(ranges);
        }

        public VlanRangeList()
        {
            _list = new List<VlanRange>();
        }

        #region object

        public override string ToString()
        {
            string[] array = new string[_list.Count];
            for (int index = 0; index < _list.Count; index++)
            {
                array[index] = _list[index].ToString();
            }

            return string.Join(Delimiter, array);
        }

        #endregion

        #region IList<VlanRange>

        public IEnumerator<VlanRange> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(VlanRange item)
        {
            _list.Add(item);
        }

        public void Clear()
        {
            _list.Clear();
        }

        /// <summary>
        /// VlanRange does not override Equals, so Contains, IndexOf and Remove match by reference:
        /// a freshly built VlanRange(1, 5) is not found in a list parsed from "1-5".
        /// </summary>
        public bool Contains(VlanRange item)
        {
            return _list.Contains(item);
        }

        public void CopyTo(VlanRange[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        public bool Remove(VlanRange item)
        {
            return _list.Remove(item);
        }

        public int Count
        {
            get { return _list.Count; }
        }

        /// <summary>
        /// Always false: every mutator forwards to _list, and each constructor fills _list with a
        /// List it creates itself.
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }

        public int IndexOf(VlanRange item)
        {
            return _list.IndexOf(item);
        }

        public void Insert(int index, VlanRange item)
        {
            _list.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            _list.RemoveAt(index);
        }

        public VlanRange this[int index]
        {
            get { return _list[index]; }
            set { _list[index] = value; }
        }

        #endregion
    }
}
