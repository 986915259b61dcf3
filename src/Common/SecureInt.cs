/*
 * Keeps an int XORed with a random key made for each instance, so the stored field differs from
 * the value. Reads decode it, and the class converts implicitly to int.
 */
using UnityEngine;

namespace Zalvevex.Common
{
    public class SecureInt
    {
        private int _key;
        private int _secureValue;

        public SecureInt()
        {
            _key = (int)(Random.value * int.MaxValue);
        }

        public SecureInt(int value) : this()
        {
            Value = value;
        }

        public int Value
        {
            get
            {
                // XOR with the same key undoes itself: with key 6, value 5 is stored as 3, and 3 ^
                // 6 gives 5 again.
                return _secureValue ^ _key;
            }
            set
            {
                _secureValue = value ^ _key;
            }
        }

        public override string ToString()
        {
            return Value.ToString();
        }

        public static implicit operator int(SecureInt i)
        {
            return i.Value;
        }
    }
}
