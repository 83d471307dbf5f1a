/*
 * Runs a short-lived entity that shows a number as a chain of linked 52-byte records, and spawns
 * entities from layout records. RNO1_EntityDamageDisplay uses a step halfword at +44. In step 0 it
 * splits the entity's parameter into decimal digits, asks a routine reached through a global
 * function pointer for a record chain, and fills one record per digit. In step 1 it counts a timer
 * down and animates the chain until the entity is destroyed.
 * RNO1_CreateEntityWhenInVerticalRange_Impl filters a layout record by a vertical window and a
 * condition code, then calls RNO1_CreateEntityFromLayout to fill the target entity slot.
 */
using System.Numerics;
using ZalriVel;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Recompiled;

namespace Recompiled
{
    public static partial class SoTN_rno1
    {
        /// <summary>
        /// Each call runs one step of the entity in A0. Step 0 builds the record chain, step 1
        /// animates it, and any other step value returns with nothing changed. All fields are
        /// guest-memory offsets from S0. It keeps working state across calls in +100 (chain index),
        /// +124/+126 (digit counts), +128..+131 (digits), +132 (timer) and +46 (substep).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO1_EntityDamageDisplay(global::ZalriVel.Runtime.Context.CpuContext c, global::ZalriVel.Runtime.Memory.IMemory m)
        {
            // Reserves 32 bytes of guest stack and saves S0, S1, S2 and RA there. S0 keeps the
            // entity pointer for the whole method, and every exit path reaches L43, which restores
            // these registers.
            var __mem = (PSMemory)m;
            c.SP = (uint)(c.SP - 32u);
            __mem.WriteU32((uint)(c.SP + 16u), (uint)(c.S0));
            c.S0 = (uint)(c.A0);
            __mem.WriteU32((uint)(c.SP + 28u), (uint)(c.RA));
            __mem.WriteU32((uint)(c.SP + 24u), (uint)(c.S2));
            __mem.WriteU32((uint)(c.SP + 20u), (uint)(c.S1));
            // When +136 is nonzero, the words at +0 and +4 are overwritten from two global words
            // on every call. Adding 4293918720 subtracts 0x100000, so the upper halfword of +4
            // drops by exactly 16 and the lower halfword is unchanged.
            c.V0 = (uint)(__mem.ReadU16((uint)(c.S0 + 136u)));
            if (c.V0 == 0u) goto L0;
            c.V1 = 4293918720u;
            c.V0 = 2147942400u;
            c.V0 = (uint)(__mem.ReadU32((uint)(c.V0 + 13272u)));
            __mem.WriteU32((uint)(c.S0 + 0u), (uint)(c.V0));
            c.V0 = 2147942400u;
            c.V0 = (uint)(__mem.ReadU32((uint)(c.V0 + 13276u)));
            c.V0 = (uint)(c.V0 + c.V1);
            __mem.WriteU32((uint)(c.S0 + 4u), (uint)(c.V0));
            L0:
            c.V1 = (uint)(__mem.ReadU16((uint)(c.S0 + 44u)));
            c.V0 = 1u;
            if (c.V1 == 0u) goto L1;
            if (c.V1 != c.V0) { c.V0 = 65535u; goto L43; }
            c.V0 = 65535u;
            goto L24;
            // Substep +46 equal to 9 destroys the entity. Substeps 1 to 8 skip the digit split and
            // go straight to L11 to retry the chain request, so the request gets nine attempts in
            // total before the entity gives up.
            L1:
            c.V1 = (uint)(__mem.ReadU16((uint)(c.S0 + 46u)));
            c.V0 = 9u;
            if (c.V1 == c.V0) goto L25;
            c.S1 = (uint)(__mem.ReadU16((uint)(c.S0 + 48u)));
            c.S2 = (uint)(c.S0 + 126u);
            if (c.V1 != 0u) goto L11;
            // S1 and S2 were loaded before InitializeEntity runs, so the parameter from +48 is the
            // value the entity had before initialisation.
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 1732u);
            c.RA = 2149233280u;
            global::Recompiled.SoTN_rno1.RNO1_InitializeEntity((c), (__mem));
            // Only an exact parameter of 0xC000 (both top bits set, value bits zero) takes this
            // path. It clears the step, writes no digits and adds just one to the count at +124
            // through L10.
            c.V1 = (uint)(c.S1 & 65535u);
            c.V0 = 49152u;
            if (c.V1 != c.V0) goto L2;
            __mem.WriteU16((uint)(c.S0 + 44u), (ushort)(0));
            goto L10;
            L2:
            __mem.WriteU16((uint)(c.S0 + 44u), (ushort)(0));
            c.V0 = 274857984u;
            c.V0 = (uint)(c.V0 | 19923u);
            c.A2 = (uint)(c.S1 & 16383u);
            {
                ulong __mres = (ulong)(c.A2) * (ulong)(c.V0);
                c.LO = (uint)(__mres);
                c.HI = (uint)(__mres >> (32));
            }
            c.V0 = c.HI;
            c.A0 = (uint)(c.V0 >> 6);
            c.A1 = (uint)(c.A0 & 65535u);
            c.V0 = (uint)(c.A1 << 5);
            // A nonzero thousands digit adds one to both +124 and +126. The +126 count later
            // decides where the displayed digits start.
            if (c.A1 == 0u) goto L3;
            c.V0 = (uint)(__mem.ReadU16((uint)(c.S0 + 124u)));
            c.V1 = (uint)(__mem.ReadU16((uint)(c.S0 + 126u)));
            c.V0 = (uint)(c.V0 + 1u);
            c.V1 = (uint)(c.V1 + 1u);
            __mem.WriteU16((uint)(c.S0 + 124u), (ushort)(c.V0));
            __mem.WriteU16((uint)(c.S0 + 126u), (ushort)(c.V1));
            c.V0 = (uint)(c.A1 << 5);
            L3:
            c.V0 = (uint)(c.V0 - c.A1);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.A1);
            c.V0 = (uint)(c.V0 << 3);
            c.T0 = (uint)(c.A2 - c.V0);
            c.V1 = 1374355456u;
            c.V1 = (uint)(c.V1 | 34079u);
            c.V0 = (uint)(c.T0 & 65535u);
            {
                ulong __mres = (ulong)(c.V0) * (ulong)(c.V1);
                c.LO = (uint)(__mres);
                c.HI = (uint)(__mres >> (32));
            }
            __mem.WriteU8((uint)(c.S0 + 128u), (byte)(c.A0));
            c.V0 = c.HI;
            c.A0 = (uint)(c.V0 >> 5);
            c.V0 = (uint)(c.A0 & 65535u);
            // The hundreds digit is counted if it is nonzero or if +126 is already nonzero, so
            // inner zeros are kept. Example: 1034 counts thousands, then hundreds (0), then tens
            // and ones, giving 4.
            if (c.V0 != 0u) goto L4;
            c.V0 = (uint)(__mem.ReadU16((uint)(c.S0 + 126u)));
            if (c.V0 == 0u) goto L5;
            c.V1 = (uint)(c.A0 & 65535u);
            L4:
            c.V0 = (uint)(__mem.ReadU16((uint)(c.S0 + 124u)));
            c.V1 = (uint)(__mem.ReadU16((uint)(c.S0 + 126u)));
            c.V0 = (uint)(c.V0 + 1u);
            c.V1 = (uint)(c.V1 + 1u);
            __mem.WriteU16((uint)(c.S0 + 124u), (ushort)(c.V0));
            __mem.WriteU16((uint)(c.S0 + 126u), (ushort)(c.V1));
            c.V1 = (uint)(c.A0 & 65535u);
            goto L6;
            L5:
            c.V1 = (uint)(c.A0 & 65535u);
            L6:
            c.V0 = (uint)(c.V1 << 1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 3);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.T0 = (uint)(c.T0 - c.V0);
            c.V1 = 3435921408u;
            c.V1 = (uint)(c.V1 | 52429u);
            c.V0 = (uint)(c.T0 & 65535u);
            {
                ulong __mres = (ulong)(c.V0) * (ulong)(c.V1);
                c.LO = (uint)(__mres);
                c.HI = (uint)(__mres >> (32));
            }
            __mem.WriteU8((uint)(c.S0 + 129u), (byte)(c.A0));
            c.V0 = c.HI;
            c.A0 = (uint)(c.V0 >> 3);
            c.V0 = (uint)(c.A0 & 65535u);
            // Tens uses the same rule as hundreds: it is counted when nonzero or when +126 already
            // holds a count, read here through S2.
            if (c.V0 != 0u) goto L7;
            c.V0 = (uint)(__mem.ReadU16((uint)(c.S2 + 0u)));
            if (c.V0 == 0u) goto L8;
            L7:
            c.V0 = (uint)(__mem.ReadU16((uint)(c.S0 + 124u)));
            c.V0 = (uint)(c.V0 + 1u);
            __mem.WriteU16((uint)(c.S0 + 124u), (ushort)(c.V0));
            c.V0 = (uint)(__mem.ReadU16((uint)(c.S2 + 0u)));
            c.V0 = (uint)(c.V0 + 1u);
            __mem.WriteU16((uint)(c.S2 + 0u), (ushort)(c.V0));
            L8:
            c.V0 = (uint)(__mem.ReadU16((uint)(c.S0 + 124u)));
            c.V1 = (uint)(c.A0 & 65535u);
            __mem.WriteU8((uint)(c.S0 + 130u), (byte)(c.A0));
            c.V0 = (uint)(c.V0 + 1u);
            __mem.WriteU16((uint)(c.S0 + 124u), (ushort)(c.V0));
            c.V0 = (uint)(c.V1 << 2);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 1);
            c.T0 = (uint)(c.T0 - c.V0);
            c.V1 = (uint)(__mem.ReadU16((uint)(c.S2 + 0u)));
            c.V0 = (uint)(c.S1 & 16384u);
            c.V1 = (uint)(c.V1 + 1u);
            __mem.WriteU16((uint)(c.S2 + 0u), (ushort)(c.V1));
            // When bit 0x4000 of the parameter is set, L10 adds one more to +124 but not to +126.
            // This reserves an extra leading record without shifting the digit positions.
            if (c.V0 != 0u) goto L9;
            __mem.WriteU8((uint)(c.S0 + 131u), (byte)(c.T0));
            goto L11;
            L9:
            __mem.WriteU8((uint)(c.S0 + 131u), (byte)(c.T0));
            L10:
            c.V0 = (uint)(__mem.ReadU16((uint)(c.S0 + 124u)));
            c.V0 = (uint)(c.V0 + 1u);
            __mem.WriteU16((uint)(c.S0 + 124u), (ushort)(c.V0));
            L11:
            c.V0 = 2147745792u;
            c.V0 = (uint)(__mem.ReadU32((uint)(c.V0 - 14408)));
            c.A1 = (uint)(__mem.ReadU16((uint)(c.S0 + 124u)));
            c.A0 = 4u;
            c.RA = 2149233672u;
            global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c , m , c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            if (c.A0 == 0u) goto L23;
            // Multiplies the returned index by 52 (3, 12, 13, 52) to address the first record. The
            // index is saved at +100 so step 1 can find the chain again, and bit 0x800000 is set
            // in the word at +52.
            c.V0 = (uint)(c.A0 << 1);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = 2148007936u;
            c.V1 = (uint)(c.V1 + 28652u);
            c.A3 = (uint)(c.V0 + c.V1);
            c.T2 = 0u;
            c.V0 = (uint)(__mem.ReadU32((uint)(c.S0 + 52u)));
            c.V1 = 8388608u;
            __mem.WriteU32((uint)(c.S0 + 100u), (uint)(c.A0));
            c.A0 = 4u;
            c.V0 = (uint)(c.V0 | c.V1);
            __mem.WriteU32((uint)(c.S0 + 52u), (uint)(c.V0));
            c.V1 = (uint)(__mem.ReadU16((uint)(c.S2 + 0u)));
            c.V0 = (uint)(__mem.ReadU16((uint)(c.S2 + 0u)));
            // A0 = 4 minus the digit count, which is the offset from +128 of the first digit to
            // show. T0 = -2 times the count is the first x offset, and it grows by 4 per digit.
            // Example: a count of 3 starts at +129 with offsets -6, -2, 2.
            c.A0 = (uint)(c.A0 - c.V1);
            c.V0 = (uint)(c.V0 << 1);
            c.T0 = (uint)(0u - c.V0);
            if (c.A3 == 0u) goto L21;
            c.T5 = (uint)(c.S1 & 49152u);
            c.T1 = 74u;
            c.A2 = 82u;
            c.T3 = 5u;
            c.T4 = 4294967280u;
            c.V1 = (uint)(c.S1 & 16384u);
            c.V0 = (uint)(c.T2 & 65535u);
            // T2 is zero only on the first pass, which fills a leading record. If both top bits
            // are set, one fixed set of bytes and sizes is written. If only 0x4000 is set, another
            // set is written. With neither bit set, T2 is bumped and L20 loops without advancing
            // A3, so the same record takes the first digit.
            L12:
            ZalriVel.Runtime.Interrupts.Poll(c , m);
            if (c.V0 != 0u) goto L14;
            c.V0 = 49152u;
            if (c.T5 != c.V0) goto L13;
            c.T2 = (uint)(c.T2 + 1u);
            c.V0 = 67u;
            __mem.WriteU8((uint)(c.A3 + 36u), (byte)(c.V0));
            __mem.WriteU8((uint)(c.A3 + 12u), (byte)(c.V0));
            c.V0 = 89u;
            __mem.WriteU8((uint)(c.A3 + 48u), (byte)(c.V0));
            __mem.WriteU8((uint)(c.A3 + 24u), (byte)(c.V0));
            c.V0 = 11u;
            __mem.WriteU8((uint)(c.A3 + 25u), (byte)(c.T1));
            __mem.WriteU8((uint)(c.A3 + 13u), (byte)(c.T1));
            __mem.WriteU8((uint)(c.A3 + 49u), (byte)(c.A2));
            __mem.WriteU8((uint)(c.A3 + 37u), (byte)(c.A2));
            __mem.WriteU16((uint)(c.A3 + 28u), (ushort)(c.V0));
            __mem.WriteU16((uint)(c.A3 + 30u), (ushort)(c.T3));
            __mem.WriteU16((uint)(c.A3 + 16u), (ushort)(0));
            __mem.WriteU16((uint)(c.A3 + 18u), (ushort)(c.T4));
            goto L19;
            L13:
            c.T2 = (uint)(c.T2 + 1u);
            if (c.V1 == 0u) goto L20;
            c.V0 = 32u;
            __mem.WriteU8((uint)(c.A3 + 36u), (byte)(c.V0));
            __mem.WriteU8((uint)(c.A3 + 12u), (byte)(c.V0));
            c.V0 = 66u;
            __mem.WriteU8((uint)(c.A3 + 48u), (byte)(c.V0));
            __mem.WriteU8((uint)(c.A3 + 24u), (byte)(c.V0));
            c.V0 = 17u;
            __mem.WriteU16((uint)(c.A3 + 28u), (ushort)(c.V0));
            c.V0 = 4294967272u;
            __mem.WriteU8((uint)(c.A3 + 25u), (byte)(c.T1));
            __mem.WriteU8((uint)(c.A3 + 13u), (byte)(c.T1));
            __mem.WriteU8((uint)(c.A3 + 49u), (byte)(c.A2));
            __mem.WriteU8((uint)(c.A3 + 37u), (byte)(c.A2));
            __mem.WriteU16((uint)(c.A3 + 30u), (ushort)(c.T3));
            __mem.WriteU16((uint)(c.A3 + 16u), (ushort)(0));
            __mem.WriteU16((uint)(c.A3 + 18u), (ushort)(c.V0));
            goto L19;
            // Each digit record gets x offset T0 at +16 and -16 at +18. Its half-width and
            // half-height at +28/+30 become 3/5 when bit 0x4000 is set, or 23/0 otherwise.
            L14:
            __mem.WriteU16((uint)(c.A3 + 16u), (ushort)(c.T0));
            if (c.V1 == 0u) goto L15;
            __mem.WriteU16((uint)(c.A3 + 18u), (ushort)(c.T4));
            c.V0 = 3u;
            __mem.WriteU16((uint)(c.A3 + 28u), (ushort)(c.V0));
            __mem.WriteU16((uint)(c.A3 + 30u), (ushort)(c.T3));
            goto L16;
            L15:
            __mem.WriteU16((uint)(c.A3 + 18u), (ushort)(c.T4));
            c.V0 = 23u;
            __mem.WriteU16((uint)(c.A3 + 28u), (ushort)(c.V0));
            __mem.WriteU16((uint)(c.A3 + 30u), (ushort)(0));
            L16:
            c.V0 = (uint)(c.A0 & 65535u);
            c.V0 = (uint)(c.S0 + c.V0);
            c.V0 = (uint)(__mem.ReadU8((uint)(c.V0 + 128u)));
            if (c.V0 == 0u) goto L17;
            c.V0 = (uint)(c.V0 << 3);
            c.A1 = (uint)(c.V0 + 24u);
            c.V0 = (uint)(c.V0 + 30u);
            __mem.WriteU8((uint)(c.A3 + 36u), (byte)(c.A1));
            __mem.WriteU8((uint)(c.A3 + 12u), (byte)(c.A1));
            goto L18;
            L17:
            c.V0 = 104u;
            __mem.WriteU8((uint)(c.A3 + 36u), (byte)(c.V0));
            __mem.WriteU8((uint)(c.A3 + 12u), (byte)(c.V0));
            c.V0 = 110u;
            L18:
            __mem.WriteU8((uint)(c.A3 + 48u), (byte)(c.V0));
            __mem.WriteU8((uint)(c.A3 + 24u), (byte)(c.V0));
            c.T0 = (uint)(c.T0 + 4u);
            c.A0 = (uint)(c.A0 + 1u);
            c.V0 = 64u;
            __mem.WriteU8((uint)(c.A3 + 25u), (byte)(c.V0));
            __mem.WriteU8((uint)(c.A3 + 13u), (byte)(c.V0));
            c.V0 = 73u;
            __mem.WriteU8((uint)(c.A3 + 49u), (byte)(c.V0));
            __mem.WriteU8((uint)(c.A3 + 37u), (byte)(c.V0));
            L19:
            c.V0 = 26u;
            __mem.WriteU16((uint)(c.A3 + 26u), (ushort)(c.V0));
            c.V0 = 504u;
            __mem.WriteU16((uint)(c.A3 + 38u), (ushort)(c.V0));
            c.V0 = 8u;
            __mem.WriteU16((uint)(c.A3 + 50u), (ushort)(c.V0));
            c.A3 = (uint)(__mem.ReadU32((uint)(c.A3 + 0u)));
            L20:
            c.V0 = (uint)(c.T2 & 65535u);
            if (c.A3 != 0u) goto L12;
            L21:
            L22:
            c.V0 = (uint)(__mem.ReadU16((uint)(c.S0 + 44u)));
            c.V1 = 64u;
            __mem.WriteU16((uint)(c.S0 + 46u), (ushort)(0));
            __mem.WriteU16((uint)(c.S0 + 132u), (ushort)(c.V1));
            c.V0 = (uint)(c.V0 + 1u);
            __mem.WriteU16((uint)(c.S0 + 44u), (ushort)(c.V0));
            L23:
            c.V0 = (uint)(__mem.ReadU16((uint)(c.S0 + 46u)));
            c.V0 = (uint)(c.V0 + 1u);
            __mem.WriteU16((uint)(c.S0 + 46u), (ushort)(c.V0));
            goto L43;
            L24:
            c.V1 = (uint)(__mem.ReadU16((uint)(c.S0 + 132u)));
            c.A0 = (uint)(c.V1 + c.V0);
            c.V0 = (uint)(c.A0);
            __mem.WriteU16((uint)(c.S0 + 132u), (ushort)(c.V0));
            c.V0 = (uint)(c.V0 & 65535u);
            if (c.V0 != 0u) goto L26;
            L25:
            c.A0 = (uint)(c.S0);
            c.RA = 2149234212u;
            global::Recompiled.SoTN_rno1.DestroyEntity_rno1((c), (m));
            goto L43;
            L26:
            c.V1 = (uint)(__mem.ReadU32((uint)(c.S0 + 100u)));
            c.V0 = (uint)(c.V1 << 1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = 2148007936u;
            c.V1 = (uint)(c.V1 + 28652u);
            c.A3 = (uint)(c.V0 + c.V1);
            c.V1 = (uint)(__mem.ReadU16((uint)(c.S0 + 48u)));
            c.V0 = (uint)(c.A0 & 1u);
            c.V1 = (uint)(c.V1 >> 13);
            c.V1 = (uint)(c.V1 & 6u);
            c.V0 = (uint)(c.V1 | c.V0);
            c.V0 = (uint)(c.V0 << 1);
            c.At = 2149056512u;
            c.At = (uint)(c.At + c.V0);
            c.T0 = (uint)(__mem.ReadU16((uint)(c.At + 4584u)));
            // Parameters with bit 0x4000 set (V1 of 2 or 6) use the L27 loop. All others use the
            // L35 loop.
            if (c.V1 == 0u) goto L35;
            c.V0 = 4u;
            if (c.V1 == c.V0) goto L35;
            if (c.A3 == 0u) goto L34;
            c.T1 = 65535u;
            // Both +28 and +30 grow by one while the timer is 63..60 and shrink by one while it is
            // 59..56. Below 56 they stay as they are, giving a four-call swell and a four-call
            // return.
            L27:
            ZalriVel.Runtime.Interrupts.Poll(c , m);
            c.V1 = (uint)(__mem.ReadU16((uint)(c.S0 + 132u)));
            c.V0 = (uint)(c.V1 < 60u ? 1 : 0);
            if (c.V0 == 0u) goto L28;
            c.V0 = (uint)(c.V1 < 56u ? 1 : 0);
            if (c.V0 == 0u) goto L29;
            goto L31;
            L28:
            c.V0 = (uint)(__mem.ReadU16((uint)(c.A3 + 28u)));
            c.V1 = (uint)(__mem.ReadU16((uint)(c.A3 + 30u)));
            c.V0 = (uint)(c.V0 + 1u);
            c.V1 = (uint)(c.V1 + 1u);
            goto L30;
            L29:
            c.V0 = (uint)(__mem.ReadU16((uint)(c.A3 + 28u)));
            c.V1 = (uint)(__mem.ReadU16((uint)(c.A3 + 30u)));
            c.V0 = (uint)(c.V0 + c.T1);
            c.V1 = (uint)(c.V1 + c.T1);
            L30:
            __mem.WriteU16((uint)(c.A3 + 28u), (ushort)(c.V0));
            __mem.WriteU16((uint)(c.A3 + 30u), (ushort)(c.V1));
            L31:
            c.V1 = (uint)(__mem.ReadU16((uint)(c.S0 + 2u)));
            c.A2 = (uint)(__mem.ReadU16((uint)(c.S0 + 6u)));
            c.V0 = (uint)(__mem.ReadU16((uint)(c.A3 + 16u)));
            c.A1 = (uint)(__mem.ReadU16((uint)(c.A3 + 28u)));
            c.A0 = (uint)(__mem.ReadU16((uint)(c.A3 + 28u)));
            c.V1 = (uint)(c.V1 + c.V0);
            c.A1 = (uint)(c.V1 - c.A1);
            c.A0 = (uint)(c.A0 + c.V1);
            c.V0 = (uint)(__mem.ReadU16((uint)(c.A3 + 18u)));
            c.V1 = (uint)(__mem.ReadU16((uint)(c.A3 + 30u)));
            __mem.WriteU16((uint)(c.A3 + 14u), (ushort)(c.T0));
            __mem.WriteU16((uint)(c.A3 + 32u), (ushort)(c.A1));
            __mem.WriteU16((uint)(c.A3 + 8u), (ushort)(c.A1));
            __mem.WriteU16((uint)(c.A3 + 44u), (ushort)(c.A0));
            __mem.WriteU16((uint)(c.A3 + 20u), (ushort)(c.A0));
            c.A2 = (uint)(c.A2 + c.V0);
            c.V0 = (uint)(__mem.ReadU16((uint)(c.A3 + 30u)));
            c.V1 = (uint)(c.V1 + c.A2);
            __mem.WriteU16((uint)(c.A3 + 46u), (ushort)(c.V1));
            __mem.WriteU16((uint)(c.A3 + 34u), (ushort)(c.V1));
            c.V0 = (uint)(c.A2 - c.V0);
            __mem.WriteU16((uint)(c.A3 + 22u), (ushort)(c.V0));
            __mem.WriteU16((uint)(c.A3 + 10u), (ushort)(c.V0));
            // The halfword at +50 becomes 19 during the last five animated calls (timer below 6)
            // and 2 before that.
            c.V0 = (uint)(__mem.ReadU16((uint)(c.S0 + 132u)));
            c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
            if (c.V0 == 0u) goto L32;
            c.V0 = 19u;
            goto L33;
            L32:
            c.V0 = 19u;
            c.V0 = 2u;
            L33:
            __mem.WriteU16((uint)(c.A3 + 50u), (ushort)(c.V0));
            c.A3 = (uint)(__mem.ReadU32((uint)(c.A3 + 0u)));
            if (c.A3 != 0u) goto L27;
            L34:
            c.V0 = (uint)(__mem.ReadU16((uint)(c.S0 + 136u)));
            if (c.V0 != 0u) goto L42;
            goto L41;
            L35:
            if (c.A3 == 0u) goto L41;
            L36:
            ZalriVel.Runtime.Interrupts.Poll(c , m);
            c.V0 = (uint)(__mem.ReadU16((uint)(c.A3 + 28u)));
            c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
            if (c.V0 != 0u) goto L37;
            c.V0 = (uint)(__mem.ReadU16((uint)(c.A3 + 28u)));
            c.V0 = (uint)(c.V0 - 1u);
            __mem.WriteU16((uint)(c.A3 + 28u), (ushort)(c.V0));
            L37:
            c.V0 = (uint)(__mem.ReadU16((uint)(c.A3 + 30u)));
            c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
            if (c.V0 == 0u) goto L38;
            c.V0 = (uint)(__mem.ReadU16((uint)(c.A3 + 30u)));
            c.V0 = (uint)(c.V0 + 1u);
            __mem.WriteU16((uint)(c.A3 + 30u), (ushort)(c.V0));
            L38:
            c.A1 = (uint)(__mem.ReadU16((uint)(c.S0 + 2u)));
            c.A0 = (uint)(__mem.ReadU16((uint)(c.S0 + 6u)));
            c.V1 = (uint)(__mem.ReadU16((uint)(c.A3 + 18u)));
            c.V0 = (uint)(__mem.ReadU16((uint)(c.A3 + 30u)));
            c.A2 = (uint)(__mem.ReadU16((uint)(c.A3 + 30u)));
            __mem.WriteU16((uint)(c.A3 + 14u), (ushort)(c.T0));
            c.A0 = (uint)(c.A0 + c.V1);
            c.V0 = (uint)(c.V0 - 5u);
            c.A0 = (uint)(c.A0 - c.V0);
            c.A2 = (uint)(c.A2 + c.A0);
            c.V0 = (uint)(__mem.ReadU16((uint)(c.A3 + 16u)));
            c.V1 = (uint)(__mem.ReadU16((uint)(c.A3 + 28u)));
            __mem.WriteU16((uint)(c.A3 + 22u), (ushort)(c.A0));
            __mem.WriteU16((uint)(c.A3 + 10u), (ushort)(c.A0));
            __mem.WriteU16((uint)(c.A3 + 46u), (ushort)(c.A2));
            __mem.WriteU16((uint)(c.A3 + 34u), (ushort)(c.A2));
            // The corners at +8/+20 use x ∓ half-width, while +32/+44 stay at x ∓ 3. The edge
            // using +8/+20 therefore narrows toward the fixed width of the other edge.
            c.A1 = (uint)(c.A1 + c.V0);
            c.V0 = (uint)(__mem.ReadU16((uint)(c.A3 + 28u)));
            c.V1 = (uint)(c.A1 + c.V1);
            __mem.WriteU16((uint)(c.A3 + 20u), (ushort)(c.V1));
            c.V0 = (uint)(c.A1 - c.V0);
            __mem.WriteU16((uint)(c.A3 + 8u), (ushort)(c.V0));
            c.V0 = (uint)(c.A1 - 3u);
            c.A1 = (uint)(c.A1 + 3u);
            __mem.WriteU16((uint)(c.A3 + 32u), (ushort)(c.V0));
            __mem.WriteU16((uint)(c.A3 + 44u), (ushort)(c.A1));
            c.V0 = (uint)(__mem.ReadU16((uint)(c.S0 + 132u)));
            c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
            if (c.V0 == 0u) goto L39;
            c.V0 = 19u;
            goto L40;
            L39:
            c.V0 = 19u;
            c.V0 = 2u;
            L40:
            __mem.WriteU16((uint)(c.A3 + 50u), (ushort)(c.V0));
            c.A3 = (uint)(__mem.ReadU32((uint)(c.A3 + 0u)));
            if (c.A3 != 0u) goto L36;
            L41:
            c.V0 = (uint)(__mem.ReadU32((uint)(c.S0 + 4u)));
            c.V1 = 4294934528u;
            c.V0 = (uint)(c.V0 + c.V1);
            __mem.WriteU32((uint)(c.S0 + 4u), (uint)(c.V0));
            L42:
            L43:
            c.RA = (uint)(__mem.ReadU32((uint)(c.SP + 28u)));
            c.S2 = (uint)(__mem.ReadU32((uint)(c.SP + 24u)));
            c.S1 = (uint)(__mem.ReadU32((uint)(c.SP + 20u)));
            c.S0 = (uint)(__mem.ReadU32((uint)(c.SP + 16u)));
            c.SP = (uint)(c.SP + 32u);
        }
        /// <summary>
        /// Fills the entity in A0 from the layout record in A1. It first runs DestroyEntity_rno1 on
        /// the entity, then copies fields in. The low 10 bits of layout +4 become the id at +38,
        /// which also indexes a word table whose entry goes to +40. Layout x/y at +0/+2 become
        /// entity +2/+6 after subtracting two global halfwords. Layout +8 goes to +48, the high
        /// byte of +6 goes to +50, and bits 10-12 of +4 go to +104.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO1_CreateEntityFromLayout(global::ZalriVel.Runtime.Context.CpuContext c, global::ZalriVel.Runtime.Memory.IMemory m)
        {
            var __mem = (PSMemory)m;
            c.SP = (uint)(c.SP - 32u);
            __mem.WriteU32((uint)(c.SP + 16u), (uint)(c.S0));
            c.S0 = (uint)(c.A0);
            __mem.WriteU32((uint)(c.SP + 20u), (uint)(c.S1));
            __mem.WriteU32((uint)(c.SP + 24u), (uint)(c.RA));
            c.S1 = (uint)(c.A1);
            c.RA = 2149234856u;
            global::Recompiled.SoTN_rno1.DestroyEntity_rno1((c), (m));
            c.V0 = (uint)(__mem.ReadU16((uint)(c.S1 + 4u)));
            c.V0 = (uint)(c.V0 & 1023u);
            __mem.WriteU16((uint)(c.S0 + 38u), (ushort)(c.V0));
            // The id is read back from +38 after being masked, so the table index is always below
            // 1024 entries.
            c.V0 = (uint)(__mem.ReadU16((uint)(c.S0 + 38u)));
            c.V0 = (uint)(c.V0 << 2);
            c.At = 2149056512u;
            c.At = (uint)(c.At + c.V0);
            c.V0 = (uint)(__mem.ReadU32((uint)(c.At + 1444u)));
            __mem.WriteU32((uint)(c.S0 + 40u), (uint)(c.V0));
            c.V0 = (uint)(__mem.ReadU16((uint)(c.S1 + 0u)));
            c.V1 = 2147942400u;
            c.V1 = (uint)(__mem.ReadU16((uint)(c.V1 + 12430u)));
            c.V0 = (uint)(c.V0 - c.V1);
            __mem.WriteU16((uint)(c.S0 + 2u), (ushort)(c.V0));
            c.V0 = (uint)(__mem.ReadU16((uint)(c.S1 + 2u)));
            c.V1 = 2147942400u;
            c.V1 = (uint)(__mem.ReadU16((uint)(c.V1 + 12434u)));
            c.V0 = (uint)(c.V0 - c.V1);
            __mem.WriteU16((uint)(c.S0 + 6u), (ushort)(c.V0));
            c.V0 = (uint)(__mem.ReadU16((uint)(c.S1 + 8u)));
            __mem.WriteU16((uint)(c.S0 + 48u), (ushort)(c.V0));
            c.V0 = (uint)(__mem.ReadU16((uint)(c.S1 + 6u)));
            c.V0 = (uint)(c.V0 >> 8);
            __mem.WriteU16((uint)(c.S0 + 50u), (ushort)(c.V0));
            // Layout +4 is read as an unsigned halfword, so >>10 leaves bits 10-15 and &7 keeps
            // bits 10-12. Bits 13-15 are left for the spawn condition checked by the
            // vertical-range filter.
            c.V0 = (uint)(__mem.ReadU16((uint)(c.S1 + 4u)));
            c.V0 = (uint)(c.V0 >> 10);
            c.V0 = (uint)(c.V0 & 7u);
            __mem.WriteU16((uint)(c.S0 + 104u), (ushort)(c.V0));
            c.RA = (uint)(__mem.ReadU32((uint)(c.SP + 24u)));
            c.S1 = (uint)(__mem.ReadU32((uint)(c.SP + 20u)));
            c.S0 = (uint)(__mem.ReadU32((uint)(c.SP + 16u)));
            c.SP = (uint)(c.SP + 32u);
        }
        /// <summary>
        /// Runs the widescreen pre-hook first and skips RNO1_CreateEntityWhenInVerticalRange_Impl
        /// entirely when PreHook.Run returns false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO1_CreateEntityWhenInVerticalRange(global::ZalriVel.Runtime.Context.CpuContext c, global::ZalriVel.Runtime.Memory.IMemory m)
        {
            if (!global::ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) return;
            RNO1_CreateEntityWhenInVerticalRange_Impl(c, m);
        }

        /// <summary>
        /// Takes a layout record in A0 and may create an entity for it. The window is the global
        /// halfword (the same one subtracted for entity y) minus 64 up to plus 288. The lower bound
        /// is clamped to 0 when negative as a 16-bit signed value. Example: 40 gives the window
        /// 0..328.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO1_CreateEntityWhenInVerticalRange_Impl(global::ZalriVel.Runtime.Context.CpuContext c, global::ZalriVel.Runtime.Memory.IMemory m)
        {
            var __mem = (PSMemory)m;
            c.SP = (uint)(c.SP - 24u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(__mem.ReadU16((uint)(c.V1 + 12434u)));
            c.A1 = (uint)(c.A0);
            __mem.WriteU32((uint)(c.SP + 16u), (uint)(c.RA));
            c.V0 = (uint)(c.V1 - 64u);
            c.A0 = (uint)(c.V0);
            c.V0 = c.V0 << 16;
            c.A2 = (uint)(c.V1 + 288u);
            if ((int)c.V0 >= 0) goto L0;
            c.A0 = 0u;
            L0:
            c.V1 = (uint)(short)__mem.ReadU16((uint)(c.A1 + 2u));
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u) goto L4;
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0u) goto L4;
            // Bits 13-15 of layout +4 pick the condition. 0x8000 never spawns. 0xA000 spawns
            // unconditionally at L2. 0 spawns only when the target slot's +38 halfword is zero.
            // Every other code returns.
            c.V0 = (uint)(__mem.ReadU16((uint)(c.A1 + 4u)));
            c.V1 = (uint)(c.V0 & 57344u);
            c.V0 = 32768u;
            if (c.V1 == c.V0) goto L4;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0u) goto L1;
            c.V0 = 40960u;
            if (c.V1 != c.V0) goto L4;
            goto L2;
            L1:
            if (c.V1 != 0u) goto L4;
            // The slot address is the byte at layout +6 times 188 (3, 48, 47, 188) added to a
            // fixed base. A nonzero id at +38 means the slot is taken, and the record is skipped.
            c.V1 = (uint)(__mem.ReadU8((uint)(c.A1 + 6u)));
            c.V0 = c.V1 << 1;
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 4);
            c.V0 = (uint)(c.V0 - c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = 2147942400u;
            c.V1 = (uint)(c.V1 + 25304u);
            c.A0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(__mem.ReadU16((uint)(c.A0 + 38u)));
            if (c.V0 != 0u) goto L4;
            goto L3;
            // The 0xA000 path computes the same slot but does not check +38, so it can overwrite
            // an occupied slot.
            L2:
            c.V0 = (uint)(__mem.ReadU8((uint)(c.A1 + 6u)));
            c.A0 = c.V0 << 1;
            c.A0 = (uint)(c.A0 + c.V0);
            c.A0 = (uint)(c.A0 << 4);
            c.A0 = (uint)(c.A0 - c.V0);
            c.A0 = (uint)(c.A0 << 2);
            c.V0 = 2147942400u;
            c.V0 = (uint)(c.V0 + 25304u);
            c.A0 = (uint)(c.A0 + c.V0);
            L3:
            c.RA = 2149235288u;
            global::Recompiled.SoTN_rno1.RNO1_CreateEntityFromLayout((c), (m));
            L4:
            c.RA = (uint)(__mem.ReadU32((uint)(c.SP + 16u)));
            c.SP = (uint)(c.SP + 24u);
        }
        /// <summary>
        /// Runs the widescreen pre-hook and calls RNO1_CreateEntityWhenInHorizontalRange_Impl only
        /// when PreHook.Run returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO1_CreateEntityWhenInHorizontalRange(global::ZalriVel.Runtime.Context.CpuContext c, global::ZalriVel.Runtime.Memory.IMemory m)
        {
            if (!global::ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) return;
            RNO1_CreateEntityWhenInHorizontalRange_Impl(c, m);
        }
    }
}
