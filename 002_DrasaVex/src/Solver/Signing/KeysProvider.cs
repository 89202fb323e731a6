/*
 * Builds one process-wide registry of public signing keys, filled on first use and then shared by
 * every caller. The Storage getter checks a volatile flag and, until it is set, goes through a
 * double-checked lock that runs InitializeStorage exactly once. InitializeStorage creates a fresh
 * KeysStorage and then runs the Developers, Production and Stronghold population methods in that
 * order. Each registration goes through AddKey, which builds the key with SolvKey.CreatePublicKey
 * and hands it to the storage together with its class. If the storage rejects any key, an
 * exception ends initialization and the flag stays unset, so the next access starts over.
 */
using System;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Solver.Signing {
   internal static class KeysProvider {
      /// <summary>
      /// Assigned at the start of InitializeStorage, before any key is added, so a non-null value
      /// alone does not mean the storage is complete. Code outside the lock reads it only after
      /// seeing fIsStorageInitialized as true.
      /// </summary>
      private static KeysStorage fStorage = null;
      /// <summary>
      /// Volatile, so the write at the end of initialization is ordered after every key is added. A
      /// thread that reads true here, in the getter or in EnsureStorageInitialized, therefore sees
      /// the fully populated fStorage.
      /// </summary>
      private static volatile bool fIsStorageInitialized = false;
      /// <summary>
      /// Private lock object used only by EnsureStorageInitialized, so no outside code can hold it
      /// and stall initialization.
      /// </summary>
      private static object fLocker = new object();

      public static KeysStorage Storage
      {
         // Once the flag is true, the getter returns fStorage without locking. Before that it may
         // block while another thread populates the storage. If initialization throws, the
         // exception reaches the caller of this getter, and the next access retries with a new
         // KeysStorage.
         get { if (!fIsStorageInitialized) { EnsureStorageInitialized(); } return fStorage; }
      }

      /// <summary>
      /// Registers 40 Developers keys, one for each quarter from 2019 through 2028, given as start
      /// year and month to end year and month, e.g. 2019,1 to 2019,3, then 2019,4 to 2019,6. Every
      /// entry uses SolvMTFilter.All with null main types, Rsa, Sha256 and a 128-byte content
      /// array, so only the number and the window differ. A new quarter means one more AddKey line
      /// with the next window.
      /// </summary>
      private static void PopulateKeysStorage_Developers() {
         AddKey(181838504, SolvKeyClass.Developers, 2019, 1, 2019, 3, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(371476630, SolvKeyClass.Developers, 2019, 4, 2019, 6, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(587860738, SolvKeyClass.Developers, 2019, 7, 2019, 9, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(214416027, SolvKeyClass.Developers, 2019, 10, 2019, 12, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(802388503, SolvKeyClass.Developers, 2020, 1, 2020, 3, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(347872930, SolvKeyClass.Developers, 2020, 4, 2020, 6, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(443155459, SolvKeyClass.Developers, 2020, 7, 2020, 9, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(309425553, SolvKeyClass.Developers, 2020, 10, 2020, 12, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(282236063, SolvKeyClass.Developers, 2021, 1, 2021, 3, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(618266208, SolvKeyClass.Developers, 2021, 4, 2021, 6, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(467592665, SolvKeyClass.Developers, 2021, 7, 2021, 9, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(658540541, SolvKeyClass.Developers, 2021, 10, 2021, 12, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(619907457, SolvKeyClass.Developers, 2022, 1, 2022, 3, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(355531429, SolvKeyClass.Developers, 2022, 4, 2022, 6, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(802735792, SolvKeyClass.Developers, 2022, 7, 2022, 9, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(240075686, SolvKeyClass.Developers, 2022, 10, 2022, 12, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(612210996, SolvKeyClass.Developers, 2023, 1, 2023, 3, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(991205428, SolvKeyClass.Developers, 2023, 4, 2023, 6, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(266125588, SolvKeyClass.Developers, 2023, 7, 2023, 9, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(801082240, SolvKeyClass.Developers, 2023, 10, 2023, 12, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(144164368, SolvKeyClass.Developers, 2024, 1, 2024, 3, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(903040249, SolvKeyClass.Developers, 2024, 4, 2024, 6, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(883526792, SolvKeyClass.Developers, 2024, 7, 2024, 9, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(359619905, SolvKeyClass.Developers, 2024, 10, 2024, 12, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(664570400, SolvKeyClass.Developers, 2025, 1, 2025, 3, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(202040096, SolvKeyClass.Developers, 2025, 4, 2025, 6, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(131513265, SolvKeyClass.Developers, 2025, 7, 2025, 9, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(813728174, SolvKeyClass.Developers, 2025, 10, 2025, 12, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(111151947, SolvKeyClass.Developers, 2026, 1, 2026, 3, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(310501187, SolvKeyClass.Developers, 2026, 4, 2026, 6, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(205552341, SolvKeyClass.Developers, 2026, 7, 2026, 9, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(279311993, SolvKeyClass.Developers, 2026, 10, 2026, 12, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(241841623, SolvKeyClass.Developers, 2027, 1, 2027, 3, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(106590602, SolvKeyClass.Developers, 2027, 4, 2027, 6, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(431599884, SolvKeyClass.Developers, 2027, 7, 2027, 9, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(166709893, SolvKeyClass.Developers, 2027, 10, 2027, 12, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(275736858, SolvKeyClass.Developers, 2028, 1, 2028, 3, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(513607173, SolvKeyClass.Developers, 2028, 4, 2028, 6, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(358722560, SolvKeyClass.Developers, 2028, 7, 2028, 9, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(536473584, SolvKeyClass.Developers, 2028, 10, 2028, 12, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
      }

      /// <summary>
      /// Same layout as the Developers list: 40 quarterly windows from 2019 through 2028,
      /// registered under SolvKeyClass.Production. Runs after the Developers keys have already been
      /// added to the same storage instance. A rejection here still aborts the whole
      /// initialization, including the Developers keys already added.
      /// </summary>
      private static void PopulateKeysStorage_Production() {
         AddKey(365631636, SolvKeyClass.Production, 2019, 1, 2019, 3, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(340547681, SolvKeyClass.Production, 2019, 4, 2019, 6, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(715633641, SolvKeyClass.Production, 2019, 7, 2019, 9, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(348132482, SolvKeyClass.Production, 2019, 10, 2019, 12, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(394793875, SolvKeyClass.Production, 2020, 1, 2020, 3, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(889103140, SolvKeyClass.Production, 2020, 4, 2020, 6, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(106643642, SolvKeyClass.Production, 2020, 7, 2020, 9, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(920905655, SolvKeyClass.Production, 2020, 10, 2020, 12, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(109136467, SolvKeyClass.Production, 2021, 1, 2021, 3, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(529433161, SolvKeyClass.Production, 2021, 4, 2021, 6, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(675804402, SolvKeyClass.Production, 2021, 7, 2021, 9, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(514976238, SolvKeyClass.Production, 2021, 10, 2021, 12, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(821992552, SolvKeyClass.Production, 2022, 1, 2022, 3, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(432933805, SolvKeyClass.Production, 2022, 4, 2022, 6, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(870849787, SolvKeyClass.Production, 2022, 7, 2022, 9, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(543129774, SolvKeyClass.Production, 2022, 10, 2022, 12, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(218499838, SolvKeyClass.Production, 2023, 1, 2023, 3, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(446658935, SolvKeyClass.Production, 2023, 4, 2023, 6, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(287289557, SolvKeyClass.Production, 2023, 7, 2023, 9, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(411246020, SolvKeyClass.Production, 2023, 10, 2023, 12, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(936702074, SolvKeyClass.Production, 2024, 1, 2024, 3, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(402540281, SolvKeyClass.Production, 2024, 4, 2024, 6, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(113738773, SolvKeyClass.Production, 2024, 7, 2024, 9, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(470198294, SolvKeyClass.Production, 2024, 10, 2024, 12, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(340117877, SolvKeyClass.Production, 2025, 1, 2025, 3, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(179360169, SolvKeyClass.Production, 2025, 4, 2025, 6, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(526087800, SolvKeyClass.Production, 2025, 7, 2025, 9, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(585129484, SolvKeyClass.Production, 2025, 10, 2025, 12, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(279056400, SolvKeyClass.Production, 2026, 1, 2026, 3, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(939743550, SolvKeyClass.Production, 2026, 4, 2026, 6, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(493314196, SolvKeyClass.Production, 2026, 7, 2026, 9, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(639614982, SolvKeyClass.Production, 2026, 10, 2026, 12, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(717670095, SolvKeyClass.Production, 2027, 1, 2027, 3, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(335301006, SolvKeyClass.Production, 2027, 4, 2027, 6, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(344336467, SolvKeyClass.Production, 2027, 7, 2027, 9, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(123579602, SolvKeyClass.Production, 2027, 10, 2027, 12, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(442166274, SolvKeyClass.Production, 2028, 1, 2028, 3, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(630030366, SolvKeyClass.Production, 2028, 4, 2028, 6, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(779563972, SolvKeyClass.Production, 2028, 7, 2028, 9, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
         AddKey(745403003, SolvKeyClass.Production, 2028, 10, 2028, 12, SolvMTFilter.All, null, SolvCAlg.Rsa, SolvHAlg.Sha256, new byte[128]);
      }

      /// <summary>
      /// Empty body, so the Stronghold class gets no keys. InitializeStorage still calls it last,
      /// so keys added here would be registered after both other classes.
      /// </summary>
      private static void PopulateKeysStorage_Stronghold() {
      }

      /// <summary>
      /// Double-checked initialization. The unlocked check lets the common case return without
      /// taking the lock.
      /// </summary>
      private static void EnsureStorageInitialized() {
         if (fIsStorageInitialized)
            return;

         lock (fLocker) {
            // Rechecked inside the lock because another thread may have finished initializing
            // while this one waited. Without this check, a second InitializeStorage would replace
            // fStorage with a new, partly filled instance that other threads could already be
            // reading.
            if (!fIsStorageInitialized) {
               // If this throws, the next line is skipped and the lock is released by the lock
               // statement, so a later call retries the whole build.
               InitializeStorage();
               // Set only after every population method has returned, so the fast path never sees
               // a partly filled storage.
               fIsStorageInitialized = true;
            }
         }
      }

      /// <summary>
      /// Runs only under fLocker, via EnsureStorageInitialized. The storage must be created first
      /// because AddKey writes straight into fStorage. The three calls fix the order in which keys
      /// reach AddPublicKey.
      /// </summary>
      private static void InitializeStorage() {
         // A new instance on every run, so a retry after a failed run does not add keys on top of
         // the ones left from the failed attempt.
         fStorage = new KeysStorage();
         PopulateKeysStorage_Developers();
         PopulateKeysStorage_Production();
         PopulateKeysStorage_Stronghold();
      }

      /// <summary>
      /// Builds a public key from the number, validity window, main-type filter, algorithms and raw
      /// content, then registers it under the given class. AddPublicKey reports rejection by
      /// returning false with a message in vError. That message becomes an
      /// InvalidOperationException, which stops InitializeStorage at this key and leaves the
      /// provider uninitialized.
      /// </summary>
      private static void AddKey(int aNum, SolvKeyClass aClass, int aStartYear, int aStartMonth, int aEndYear, int aEndMonth, SolvMTFilter aMTFilterType, System.Collections.Generic.IEnumerable<SolvMainType> aMainTypes, SolvCAlg aCypherAlg, SolvHAlg aHashAlg, byte[] aContent) {
         // aMainTypes is passed through unchanged, and every shown call pairs it with
         // SolvMTFilter.All and null.
         var vKey = SolvKey.CreatePublicKey(aNum, aStartYear, aStartMonth, aEndYear, aEndMonth, aMTFilterType, aMainTypes, aCypherAlg, aHashAlg, aContent);
         string vError = null;
         if (!fStorage.AddPublicKey(vKey, aClass, out vError)) {
            throw new System.InvalidOperationException(vError);
         }
      }

      /// <summary>
      /// Base64 overload: decodes the text to bytes and then takes the same path as the byte-array
      /// overload. Convert.FromBase64String throws FormatException on malformed input and
      /// ArgumentNullException on null, and either one aborts initialization just as a rejected key
      /// does.
      /// </summary>
      private static void AddKey(int aNum, SolvKeyClass aClass, int aStartYear, int aStartMonth, int aEndYear, int aEndMonth, SolvMTFilter aMTFilterType, System.Collections.Generic.IEnumerable<SolvMainType> aMainTypes, SolvCAlg aCypherAlg, SolvHAlg aHashAlg, string aContentInBase64) {
         byte[] vContent = Convert.FromBase64String(aContentInBase64);
         // All validation and registration happen in the byte-array overload, so both entry points
         // report failures the same way.
         AddKey(aNum, aClass, aStartYear, aStartMonth, aEndYear, aEndMonth, aMTFilterType, aMainTypes, aCypherAlg, aHashAlg, vContent);
      }
   }
}
