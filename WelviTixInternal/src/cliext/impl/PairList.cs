/*
 * Presents a circular node list of SurveyMessage–string pairs, headed by a sentinel, as a generic
 * ICollection and IEnumerable. Each traversal starts at the sentinel's _Next and stops when it
 * gets back to _Myhead, so an empty list yields nothing. Count reads the stored _Mysize instead of
 * walking the nodes. The copy constructor hands the source to the base as an enumerable.
 */
using WelviTix;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;
using System.Collections.Generic;

namespace cliext.impl
{
    internal class PairList : MapNodeList, ICollection<GenericPair<SurveyMessage, string>>, IEnumerable<GenericPair<SurveyMessage, string>>
    {
        public PairList(PairList _Right)
            : base((IEnumerable<GenericPair<SurveyMessage, string>>)_Right)
        {
        }

        public PairList()
        {
        }

        int ICollection<GenericPair<SurveyMessage, string>>.Count
        {
            get { return _Mysize; }
        }

        bool ICollection<GenericPair<SurveyMessage, string>>.IsReadOnly
        {
            get { return false; }
        }

        void ICollection<GenericPair<SurveyMessage, string>>.CopyTo(GenericPair<SurveyMessage, string>[] _Dest, int _First)
        {
            MapNode node = _Myhead;
            // Fills the array back to front, because stepping prev from the sentinel reaches the
            // last node first. With _Mysize 3 and _First 2 it writes slots 4, 3 and 2 and keeps
            // list order; the caller must provide that room.
            for (int index = _Mysize - 1; index >= 0; index--)
            {
                node = node.prev_node();
                _Dest[index + _First] = node._Myval;
            }
        }

        IEnumerator<GenericPair<SurveyMessage, string>> IEnumerable<GenericPair<SurveyMessage, string>>.GetEnumerator()
        {
            return new ListEnumerator<GenericPair<SurveyMessage, string>>((INode<GenericPair<SurveyMessage, string>>)_Myhead._Next);
        }

        void ICollection<GenericPair<SurveyMessage, string>>.Add(GenericPair<SurveyMessage, string> _Val)
        {
            insert_node(_Myhead, 1, _Val);
        }

        void ICollection<GenericPair<SurveyMessage, string>>.Clear()
        {
            clear();
        }

        bool ICollection<GenericPair<SurveyMessage, string>>.Contains(GenericPair<SurveyMessage, string> _Val)
        {
            MapNode head = _Myhead;
            // Scans linearly from the first real node, and _Val.Equals on the node value decides
            // each match.
            for (MapNode node = head._Next; !object.ReferenceEquals(node, _Myhead); node = node.next_node())
            {
                if (_Val.Equals((object)node._Myval))
                {
                    return true;
                }
            }
            return false;
        }

        bool ICollection<GenericPair<SurveyMessage, string>>.Remove(GenericPair<SurveyMessage, string> _Val)
        {
            MapNode head = _Myhead;
            for (MapNode node = head._Next; !object.ReferenceEquals(node, _Myhead); node = node.next_node())
            {
                if (_Val.Equals((object)node._Myval))
                {
                    // Erases only the first match, and returns at once so the loop never advances
                    // from a node that has been removed.
                    erase_node(node);
                    return true;
                }
            }
            return false;
        }
    }
}
