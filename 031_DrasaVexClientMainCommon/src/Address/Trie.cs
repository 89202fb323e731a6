using System.Collections.Generic;

namespace DrasaVex.Client.Main.Common.Address
{
    /// <summary>
    /// Character tree of keys with a value each. Forward: keys are matched at the start of a text;
    /// backward: at its end (the keys are stored reversed).
    /// </summary>
    public class Trie<TValue>
    {
        private class Node
        {
            public Dictionary<char, Node> Next;
            public bool HasValue;
            public TValue Value;
        }

        private readonly bool fForward;
        private readonly IEqualityComparer<char> fComparer;
        private readonly Node fRoot = new Node();

        public Trie(bool aForward, IEqualityComparer<char> aComparer)
        {
            fForward = aForward;
            fComparer = aComparer ?? EqualityComparer<char>.Default;
        }

        private char At(string aText, int aPos)
        {
            return fForward ? aText[aPos] : aText[aText.Length - 1 - aPos];
        }

        /// <summary>Adds the key with its value, or replaces the value of a key already held.</summary>
        public void Enrich(string aKey, TValue aValue)
        {
            var node = fRoot;
            for (int i = 0; i < aKey.Length; i++)
            {
                if (node.Next == null)
                    node.Next = new Dictionary<char, Node>(fComparer);
                Node next;
                if (!node.Next.TryGetValue(At(aKey, i), out next))
                    node.Next.Add(At(aKey, i), next = new Node());
                node = next;
            }
            node.HasValue = true;
            node.Value = aValue;
        }

        /// <summary>
        /// Finds the longest key that the text starts with (ends with, for a backward tree);
        /// rLength is the key's length.
        /// </summary>
        public bool FindPrefix(string aText, out int rLength, out TValue rValue)
        {
            rLength = 0;
            rValue = default(TValue);
            if (aText == null)
                return false;

            bool found = false;
            var node = fRoot;
            for (int i = 0; i < aText.Length && node.Next != null; i++)
            {
                if (!node.Next.TryGetValue(At(aText, i), out node))
                    break;
                if (node.HasValue)
                {
                    found = true;
                    rLength = i + 1;
                    rValue = node.Value;
                }
            }
            return found;
        }
    }
}
