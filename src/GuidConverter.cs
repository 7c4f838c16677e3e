/*
 * Reorders the bytes of a hex string. The input is cleaned by DefaultHolder31 with StringResources
 * entry 362 and an empty string, then parsed into bytes. Selected bytes are moved to new positions
 * and the rest are copied through, and the result is rendered back to hex and trimmed. The two
 * nested classes supply the delegates for the LINQ pipeline in HexStringToBytes, and the filter
 * delegate is built once and kept in a static field.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ApiClient
{
    public static class GuidConverter
    {
        public static string ConvertByteOrder(string value)
        {
            byte[] source = HexStringToBytes(DefaultHolder31.Invoke(value, StringResources.GetString(362), ""));
            byte[] reordered = ByteArrayFactory.Create(
                (int)ByteArrayLengthReader.GetLength(source));
            // The source and target position of each of these eight moves is read from
            // ConstantPool, so the blob defines the permutation. The source must be longer than
            // every index read here, or an IndexOutOfRangeException is thrown.
            reordered[ConstantPool.ReadInt32(144)] = source[ConstantPool.ReadInt32(148)];
            reordered[ConstantPool.ReadInt32(152)] = source[ConstantPool.ReadInt32(156)];
            reordered[ConstantPool.ReadInt32(160)] = source[ConstantPool.ReadInt32(164)];
            reordered[ConstantPool.ReadInt32(168)] = source[ConstantPool.ReadInt32(172)];
            reordered[ConstantPool.ReadInt32(176)] = source[ConstantPool.ReadInt32(180)];
            reordered[ConstantPool.ReadInt32(184)] = source[ConstantPool.ReadInt32(188)];
            reordered[ConstantPool.ReadInt32(192)] = source[ConstantPool.ReadInt32(196)];
            reordered[ConstantPool.ReadInt32(200)] = source[ConstantPool.ReadInt32(204)];
            // The loop's start and step also come from ConstantPool. The loop copies bytes at
            // their own positions, leaving the moved prefix as it is.
            for (int j = ConstantPool.ReadInt32(208); j < (int)ByteArrayLengthReader.GetLength(source); j += ConstantPool.ReadInt32(212))
            {
                reordered[j] = source[j];
            }
            // The final hex text is cut by SingletonHolder016, using an offset and a length from
            // ConstantPool, before HexStringNormalizer is applied.
            return HexStringNormalizer.Invoke(SingletonHolder016.Invoke(BytesToHexString(reordered), ConstantPool.ReadInt32(216), ConstantPool.ReadInt32(220)));
        }
        
        public static byte[] HexStringToBytes(string hex)
        {
            GuidConverter.HexParseClosure closure = new GuidConverter.HexParseClosure();
            closure.str = hex;
            // Candidate indexes start at the value at offset 224 and are bounded by
            // InstanceHolder82's value for the string. Only indexes that pass IsByteStart are
            // parsed, each into one byte by ParseByteAt.
            IEnumerable<int> indexes = IndexRangeFactory.Call(ConstantPool.ReadInt32(224), InstanceHolder82.Invoke(closure.str));
            Func<int, bool> filter = GuidConverter.CachedPredicates.byteStartFilter;
            // The static cache is filled without locking. A race only builds an equivalent
            // delegate twice.
            if (filter == null)
            {
                filter = new Func<int, bool>(GuidConverter.CachedPredicates.Instance.IsByteStart);
                GuidConverter.CachedPredicates.byteStartFilter = filter;
            }
            IEnumerable<int> starts = indexes.Where(filter);
            Func<int, byte> parser = new Func<int, byte>(closure.ParseByteAt);
            return starts.Select(parser).ToArray();
        }
        
        public static string BytesToHexString(byte[] bytes)
        {
            return DefaultHolder31.Invoke(SingletonHolder011.Call(bytes), StringResources.GetString(362), "");
        }
        
        private sealed class HexParseClosure
        {
            
            public string str;
            
            public HexParseClosure()
            {
            }
            
            internal byte ParseByteAt(int index)
            {
                // Takes the slice of the captured string at index, with a width from ConstantPool,
                // and passes it to HexByteParser along with a second constant.
                return HexByteParser.Call(
                    SingletonHolder016.Invoke(
                        str, index, ConstantPool.ReadInt32(6684)),
                    ConstantPool.ReadInt32(6688));
            }
        }
        
        
        [Serializable]
        internal sealed class CachedPredicates
        {
            
            public static readonly GuidConverter.CachedPredicates Instance = InstanceHolder632.Call();
            
            public static Func<int, bool> byteStartFilter;
            
            public CachedPredicates()
            {
            }
            
            internal bool IsByteStart(int index)
            {
                // An index counts as a byte start when its remainder by one ConstantPool value
                // equals another ConstantPool value.
                return index % ConstantPool.ReadInt32(6692) ==
                       ConstantPool.ReadInt32(6696);
            }
        }
    }
}
