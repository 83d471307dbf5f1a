/*
 * Per-frame update routines for several stage entities, written against a CPU register context and
 * a byte-addressed memory. Each receives an entity pointer in A0, keeps its state number in the
 * 16-bit field at offset 44, and reads a per-instance parameter from offset 48 that picks entries
 * in fixed-address lookup tables. Most save the registers they overwrite into a frame cut from SP
 * and reload them before leaving. Setup states call InitializeEntity_mar and
 * CreateEntityFromCurrentEntity_mar, which fills an entity a fixed byte offset past the caller.
 * EntityStatue_mar uses UpdateStatueTiles_mar to rewrite a block of tile entries, and writes 1 or
 * 2 into field 126 of the entity 2068 bytes past itself; EntityStatueGear_mar changes its own
 * state when its field 126 holds 1 or 2.
 */
using System;
using System.Numerics;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_mar
    {
        /// <summary>
        /// On state zero, initializes the entity and creates a child 940 bytes past it; every frame
        /// it then derives a value from field 124, keeps it in 0..4095, and writes it to field 30
        /// of both the entity and the child.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityClockHands_mar(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Reserves 48 bytes of stack; the seven stores save the registers used here, reloaded
            // at the end before SP is restored.
            c.SP = c.SP - 48u;
            a.WriteU32(c.SP + 28u, c.S3);
            c.S3 = c.A0;
            a.WriteU32(c.SP + 36u, c.S5);
            a.WriteU32(c.SP + 40u, c.RA);
            a.WriteU32(c.SP + 32u, c.S4);
            a.WriteU32(c.SP + 24u, c.S2);
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V0 = a.ReadU16(c.S3 + 44u);
            c.S4 = a.ReadU16(c.S3 + 48u);
            // Any nonzero state skips setup; S5 is set on both branches because the per-frame step
            // does not need it but the setup does.
            if (c.V0 != 0u)
            {
                c.S5 = c.S3 + 940u;
                goto l_L80177054;
            }
            c.S5 = c.S3 + 940u;
            // A0 points into a fixed table that is passed to InitializeEntity_mar.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 996u;
            // Only the low 16 bits of S2 reach memory, through the 16-bit stores to fields 84 and
            // 1024.
            c.S2 = 4294934529u;
            c.RA = 2149156280u;
            InitializeEntity_mar(c, m);
            c.A0 = 29u;
            // Parameter-derived values: parameter 0 gives 25 for field 86 and 63 for field 36,
            // parameter 1 gives 26 and 62; S0 wraps for parameters above 63 before being cut to 16
            // bits.
            c.S1 = c.S4 + 25u;
            c.S0 = 63u;
            c.S0 = c.S0 - c.S4;
            c.V0 = 4u;
            // A0 = 29 and A1 = the address 940 bytes past this entity are the arguments to
            // CreateEntityFromCurrentEntity_mar.
            c.A1 = c.S5;
            a.WriteU16(c.S3 + 84u, (UInt16)c.S2);
            a.WriteU16(c.S3 + 86u, (UInt16)c.S1);
            a.WriteU16(c.S3 + 36u, (UInt16)c.S0);
            a.WriteU8(c.S3 + 25u, (byte)c.V0);
            c.RA = 2149156324u;
            CreateEntityFromCurrentEntity_mar(c, m);
            // The child's fields are written relative to this entity: 964/965 are its bytes 24/25,
            // 1024/1026 its fields 84/86, 976 its field 36, 992 its 32-bit field 52, and 946 its
            // field 6, which is moved by 4.
            c.V0 = 12u;
            a.WriteU8(c.S3 + 965u, (byte)c.V0);
            c.V0 = 16u;
            a.WriteU8(c.S3 + 964u, (byte)c.V0);
            c.V0 = a.ReadU16(c.S3 + 946u);
            c.V1 = 2348810240u;
            a.WriteU16(c.S3 + 1024u, (UInt16)c.S2);
            a.WriteU16(c.S3 + 1026u, (UInt16)c.S1);
            a.WriteU16(c.S3 + 976u, (UInt16)c.S0);
            a.WriteU32(c.S3 + 992u, c.V1);
            c.V0 = c.V0 + 4u;
            a.WriteU16(c.S3 + 946u, (UInt16)c.V0);
        l_L80177054:
            c.V0 = 2443313152u;
            c.V1 = a.ReadU32(c.S3 + 124u);
            c.V0 = c.V0 | 46021u;
            c.V1 = c.V1 << 12;
            {
                ulong mul = (ulong)((long)(int)c.V1 * (long)(int)c.V0);
                c.LO = (uint)mul;
                c.HI = (uint)(mul >> 32);
            }
            // HI plus the multiplicand, shifted arithmetically right 11, minus the sign word of V1
            // (0 or 0xFFFFFFFF): negative results get 1 added, so they round toward zero.
            c.V0 = c.HI;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 11);
            c.V1 = (uint)((int)c.V1 >> 31);
            c.V0 = c.V0 - c.V1;
            // Parameter zero stores the result as is; any other parameter adds 1024 before the
            // mask.
            if (c.S4 == 0u)
            {
                goto l_L801770A0;
            }
            // This first store is overwritten at once by the offset value.
            a.WriteU16(c.S3 + 30u, (UInt16)c.V0);
            c.V0 = c.V0 + 1024u;
            a.WriteU16(c.S3 + 30u, (UInt16)c.V0);
            goto l_L801770B0;
        l_L801770A0:
            a.WriteU16(c.S3 + 30u, (UInt16)c.V0);
        l_L801770B0:
            c.V0 = a.ReadU16(c.S3 + 30u);
            // The 4095 mask keeps the value in 0..4095 for this entity's field 30 and the child's
            // (940 + 30 = 970); for example 3500 + 1024 = 4524 becomes 428.
            c.V0 = c.V0 & 4095u;
            a.WriteU16(c.S3 + 30u, (UInt16)c.V0);
            a.WriteU16(c.S3 + 970u, (UInt16)c.V0);
            c.RA = a.ReadU32(c.SP + 40u);
            c.S5 = a.ReadU32(c.SP + 36u);
            c.S4 = a.ReadU32(c.SP + 32u);
            c.S3 = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
        }

        /// <summary>
        /// Cycles through six blocks keyed by field 44: setup, waiting for field 128 to change,
        /// shrinking fields 26/28 and byte 108, stepping 32-bit field 0, stepping 32-bit field 4,
        /// and growing back; timed blocks count field 124 down from 64, advance the state on
        /// expiry, and the last block sets the state back to 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityBirdcageDoor_mar(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.S1 = a.ReadU16(c.S0 + 48u);
            // States 6 and above go straight to the register restore.
            c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto l_L801774EC;
            }
            // The state indexes a table of 4-byte code addresses; the switch maps the six known
            // addresses to their blocks, and any other address is handed to the dispatcher.
            c.V0 = c.V1 << 2;
            c.At = 2149122048u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At - 21552u);
            switch (c.V0)
            {
                case 2149156552u:goto l_L801771E0;
                case 2149156712u:goto l_L8017723C;
                case 2149156764u:goto l_L80177324;
                case 2149156832u:goto l_L801773D4;
                case 2149156940u:goto l_L80177448;
                case 2149157028u:goto l_L801774C8;
                default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
            }
        // Field 128 is read before InitializeEntity_mar and again after it; the later read goes
        // into field 126, so the waiting block sees no change at first.
        l_L801771E0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 996u;
            c.RA = 2149156568u;
            InitializeEntity_mar(c, m);
            c.V0 = a.ReadU16(c.S0 + 128u);
            c.V1 = 4294934529u;
            a.WriteU16(c.S0 + 84u, (UInt16)c.V1);
            c.V1 = a.ReadU16(c.S0 + 128u);
            // Bit 0 of field 128 picks one of two adjacent 16-bit table entries (offset 0 or 2)
            // for field 86.
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = a.ReadU16(c.At + 4776u);
            c.V0 = 60u;
            // Field 36 = 60, fields 26 and 28 = 256 and byte 108 = 128 are the values the shrink
            // and grow blocks move away from and back to.
            a.WriteU16(c.S0 + 36u, (UInt16)c.V0);
            c.V0 = 256u;
            a.WriteU16(c.S0 + 28u, (UInt16)c.V0);
            a.WriteU16(c.S0 + 26u, (UInt16)c.V0);
            c.V0 = 128u;
            a.WriteU16(c.S0 + 126u, (UInt16)c.V1);
            a.WriteU8(c.S0 + 108u, (byte)c.V0);
            a.WriteU16(c.S0 + 86u, (UInt16)c.A0);
            // The parameter indexes two 16-bit tables; each entry minus a 16-bit global becomes
            // field 2 and field 6, wrapping if negative.
            c.A0 = c.S1 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.V0 = a.ReadU16(c.At + 4736u);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12430u);
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S0 + 2u, (UInt16)c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.V0 = a.ReadU16(c.At + 4740u);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12434u);
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S0 + 6u, (UInt16)c.V0);
            // Setup leaves without changing the state field here.
            goto l_L801774EC;
        // Waiting block: nothing happens while field 126 equals field 128; on a change it sets
        // byte 25 to 11, arms the 64-frame timer, records the new value and advances the state.
        l_L8017723C:
            c.V1 = a.ReadU16(c.S0 + 126u);
            c.V0 = a.ReadU16(c.S0 + 128u);
            if (c.V1 == c.V0)
            {
                c.V0 = 11u;
                goto l_L801774EC;
            }
            c.V0 = 11u;
            a.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = 64u;
            a.WriteU16(c.S0 + 124u, (UInt16)c.V0);
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V1 = a.ReadU16(c.S0 + 128u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 126u, (UInt16)c.V1);
            goto l_L8017750C;
        // Fields 26 and 28 drop by 2 and byte 108 by 1 each frame (adding 255 wraps the byte);
        // over 64 frames 256 falls to 128 and 128 to 64.
        l_L80177324:
            c.V0 = a.ReadU16(c.S0 + 28u);
            c.A0 = a.ReadU16(c.S0 + 124u);
            c.V1 = a.ReadU8(c.S0 + 108u);
            c.V0 = c.V0 - 2u;
            c.A0 = c.A0 - 1u;
            c.V1 = c.V1 + 255u;
            a.WriteU16(c.S0 + 124u, (UInt16)c.A0);
            c.A0 = c.A0 & 65535u;
            a.WriteU16(c.S0 + 28u, (UInt16)c.V0);
            a.WriteU16(c.S0 + 26u, (UInt16)c.V0);
            // While the timer is nonzero only byte 108 is stored before leaving.
            if (c.A0 != 0u)
            {
                goto l_L801774CC;
            }
            // On expiry: stores byte 108, re-arms the timer, zeroes field 36 and advances the
            // state through the shared tail.
            a.WriteU8(c.S0 + 108u, (byte)c.V1);
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V1 = 64u;
            a.WriteU16(c.S0 + 124u, (UInt16)c.V1);
            a.WriteU16(c.S0 + 36u, 0);
            goto l_L80177514;
        // Adds 8192 to 32-bit field 0 each frame, 524288 over 64 frames; on expiry it re-arms the
        // timer, re-picks field 86 from bit 0 of field 128, moves field 6 by +8 and field 2 by -8,
        // and writes state + 1 itself.
        l_L801773D4:
            c.V1 = a.ReadU16(c.S0 + 124u);
            c.V0 = a.ReadU32(c.S0 + 0u);
            c.V1 = c.V1 - 1u;
            c.V0 = c.V0 + 8192u;
            a.WriteU16(c.S0 + 124u, (UInt16)c.V1);
            c.V1 = c.V1 & 65535u;
            if (c.V1 != 0u)
            {
                a.WriteU32(c.S0 + 0u, c.V0);
                goto l_L801774EC;
            }
            a.WriteU32(c.S0 + 0u, c.V0);
            c.A0 = a.ReadU16(c.S0 + 44u);
            c.V0 = 64u;
            a.WriteU16(c.S0 + 124u, (UInt16)c.V0);
            c.V0 = a.ReadU16(c.S0 + 128u);
            c.V1 = a.ReadU16(c.S0 + 6u);
            c.A0 = c.A0 + 1u;
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A1 = a.ReadU16(c.At + 4776u);
            c.V0 = a.ReadU16(c.S0 + 2u);
            c.V1 = c.V1 + 8u;
            a.WriteU16(c.S0 + 6u, (UInt16)c.V1);
            a.WriteU16(c.S0 + 44u, (UInt16)c.A0);
            c.V0 = c.V0 - 8u;
            a.WriteU16(c.S0 + 2u, (UInt16)c.V0);
            a.WriteU16(c.S0 + 86u, (UInt16)c.A1);
            goto l_L801774B8;
        // Same pattern on 32-bit field 4, subtracting 8192 per frame; on expiry the timer is
        // re-armed, field 36 goes back to 60 and the state advances.
        l_L80177448:
            c.V1 = a.ReadU16(c.S0 + 124u);
            c.V0 = a.ReadU32(c.S0 + 4u);
            c.V1 = c.V1 - 1u;
            c.V0 = c.V0 - 8192u;
            a.WriteU16(c.S0 + 124u, (UInt16)c.V1);
            c.V1 = c.V1 & 65535u;
            if (c.V1 != 0u)
            {
                a.WriteU32(c.S0 + 4u, c.V0);
                goto l_L801774EC;
            }
            a.WriteU32(c.S0 + 4u, c.V0);
            c.V0 = 64u;
            a.WriteU16(c.S0 + 124u, (UInt16)c.V0);
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V1 = 60u;
            a.WriteU16(c.S0 + 36u, (UInt16)c.V1);
        // Shared tail: increment the state, store it, then call the code address held in a fixed
        // global with A0 = 1544; each state advance in this method passes through this call.
        l_L80177514:
            c.V0 = c.V0 + 1u;
        l_L8017750C:
            a.WriteU16(c.S0 + 44u, (UInt16)c.V0);
        l_L801774B8:
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 1544u;
            c.RA = 2149157020u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            goto l_L801774EC;
        // Grow block undoes the shrink: +2 to fields 26/28 and +1 to byte 108, so after 64 frames
        // they are back at 256 and 128.
        l_L801774C8:
            c.V0 = a.ReadU16(c.S0 + 28u);
            c.A0 = a.ReadU16(c.S0 + 124u);
            c.V1 = a.ReadU8(c.S0 + 108u);
            c.V0 = c.V0 + 2u;
            c.A0 = c.A0 - 1u;
            c.V1 = c.V1 + 1u;
            a.WriteU16(c.S0 + 124u, (UInt16)c.A0);
            c.A0 = c.A0 & 65535u;
            a.WriteU16(c.S0 + 28u, (UInt16)c.V0);
            a.WriteU16(c.S0 + 26u, (UInt16)c.V0);
            if (c.A0 != 0u)
            {
                goto l_L801774CC;
            }
            goto l_L801774F4;
        l_L801774CC:
            a.WriteU8(c.S0 + 108u, (byte)c.V1);
            goto l_L801774EC;
        l_L801774EC:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        // End of the cycle: byte 25 is cleared and the state set to 1, so the entity waits again
        // for field 128 to change.
        l_L801774F4:
            a.WriteU8(c.S0 + 108u, (byte)c.V1);
            c.V0 = 1u;
            a.WriteU8(c.S0 + 25u, (byte)0);
            a.WriteU16(c.S0 + 44u, (UInt16)c.V0);
            goto l_L801774EC;
        }

        /// <summary>
        /// Writes the 16-bit value A1 into a block 2 entries wide and 6 rows tall, starting at
        /// index A0 with a stride of 16 entries per row, in an array whose base pointer is held in
        /// a fixed global; A0 = 12 writes indices 12/13, 28/29, 44/45, 60/61, 76/77 and 92/93. Uses
        /// no stack and saves no registers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateStatueTiles_mar(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.A2 = c.A0;
            c.A3 = 0u;
        l_L80177550:
            Interrupts.Poll(c, m);
            c.V0 = c.A2 << 1;
            c.A2 = c.A2 + 1u;
            c.A0 = c.A2 << 1;
            c.V1 = 2147942400u;
            // The base pointer is read again before each of the two stores of a row.
            c.V1 = a.ReadU32(c.V1 + 12420u);
            // Index moves by 1 for the second column, then by 15 to the first column of the next
            // row.
            c.A2 = c.A2 + 15u;
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.V0, (UInt16)c.A1);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 12420u);
            c.A3 = c.A3 + 1u;
            c.A0 = c.A0 + c.V0;
            // A3 counts rows; the second-column store sits on both branches, so all six rows get
            // both entries.
            c.V0 = (uint)(c.A3 < 6u ? 1 : 0);
            if (c.V0 != 0u)
            {
                a.WriteU16(c.A0, (UInt16)c.A1);
                goto l_L80177550;
            }
            a.WriteU16(c.A0, (UInt16)c.A1);
        }

        /// <summary>
        /// State 0 sets up the entity, its tile block and a child 376 bytes past it; state 1
        /// watches a per-parameter 16-bit flag in a global table; state 2 moves the entity for 96
        /// frames and returns to state 1; other states do nothing but the shared exit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityStatue_mar(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 40u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24u, c.S2);
            // S2 is the child entity 376 bytes past this one; S3 is the entity 2068 bytes past it.
            c.S2 = c.S0 + 376u;
            a.WriteU32(c.SP + 28u, c.S3);
            c.V0 = 1u;
            a.WriteU32(c.SP + 32u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.S1 = a.ReadU16(c.S0 + 48u);
            // Checks state 1 first, then below 2 (only 0 reaches setup, as the state is an
            // unsigned 16-bit read), then 2.
            if (c.V1 == c.V0)
            {
                c.S3 = c.S0 + 2068u;
                goto l_L80177744;
            }
            c.S3 = c.S0 + 2068u;
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                goto l_L801776A4;
            }
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.A0 = c.S0;
                goto l_L80177880;
            }
            c.A0 = c.S0;
            goto l_Exit;
        l_L801776A4:
            if (c.V1 != 0u)
            {
                goto l_Exit;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 996u;
            c.RA = 2149157304u;
            InitializeEntity_mar(c, m);
            c.V0 = 4294934529u;
            a.WriteU16(c.S0 + 84u, (UInt16)c.V0);
            c.V0 = c.S1 + 10u;
            a.WriteU16(c.S0 + 86u, (UInt16)c.V0);
            c.V0 = 16u;
            a.WriteU8(c.S0 + 70u, (byte)c.V0);
            c.V0 = 32u;
            a.WriteU8(c.S0 + 71u, (byte)c.V0);
            c.V0 = 64u;
            c.V1 = c.S1 << 1;
            a.WriteU16(c.S0 + 36u, (UInt16)c.V0);
            c.At = 2149187584u;
            c.At = c.At + c.V1;
            // The global flag for this parameter chooses the setup path: zero uses the table at
            // +4744 and tile value 1431, nonzero uses +4748 and value 0; in both, A0 is 12 for
            // parameter 0 and 2 otherwise.
            c.V0 = a.ReadU16(c.At - 20696u);
            if (c.V0 == 0u)
            {
                goto l_L801777A4;
            }
            c.V0 = a.ReadU16(c.S0 + 2u);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V1 = a.ReadU16(c.At + 4748u);
            c.A0 = a.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 + c.V1;
            if (c.A0 == 0u)
            {
                a.WriteU16(c.S0 + 2u, (UInt16)c.V0);
                c.A0 = 12u;
                goto l_L8017783C;
            }
            a.WriteU16(c.S0 + 2u, (UInt16)c.V0);
            c.A0 = 2u;
        l_L8017783C:
            c.A1 = 0u;
            goto l_L80177854;
        // On a flag change it stores the flag in field 126, writes 1 (set) or 2 (clear) into field
        // 126 of the S3 entity (2068 + 126 = 2194), sets field 60 to 2, advances to state 2 and
        // calls PlaySfxPositional_mar with 1545.
        l_L80177744:
            c.V1 = 2149187584u;
            c.V1 = c.V1 - 20696u;
            c.V0 = c.S1 << 1;
            c.A0 = c.V0 + c.V1;
            c.V1 = a.ReadU16(c.A0);
            c.V0 = a.ReadU16(c.S0 + 126u);
            if (c.V1 == c.V0)
            {
                goto l_Exit;
            }
            c.V0 = a.ReadU16(c.A0);
            a.WriteU16(c.S0 + 126u, (UInt16)c.V0);
            c.V0 = a.ReadU16(c.S0 + 126u);
            if (c.V0 != 0u)
            {
                c.V0 = 1u;
                goto l_L801777E4;
            }
            c.V0 = 1u;
            c.V0 = 2u;
        l_L801777E4:
            a.WriteU16(c.S0 + 2194u, (UInt16)c.V0);
            c.A0 = 1545u;
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V1 = 2u;
            a.WriteU16(c.S0 + 60u, (UInt16)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 44u, (UInt16)c.V0);
            c.RA = 2149157692u;
            PlaySfxPositional_mar(c, m);
            goto l_Exit;
        l_L801777A4:
            c.V0 = a.ReadU16(c.S0 + 2u);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V1 = a.ReadU16(c.At + 4744u);
            c.A0 = a.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 + c.V1;
            if (c.A0 == 0u)
            {
                a.WriteU16(c.S0 + 2u, (UInt16)c.V0);
                c.A0 = 12u;
                c.A1 = 1431u;
                goto l_L80177854;
            }
            a.WriteU16(c.S0 + 2u, (UInt16)c.V0);
            c.A0 = 2u;
            c.A1 = 1431u;

        // Shared end of setup: tiles written, field 126 primed with the current flag so state 1
        // sees no change, field 6 moved by -58, then the child is created at S2 and given field 86
        // = parameter + 10, field 36 = 63, bytes 25/24 = 8/16, a 32-bit field 52 and field 6 moved
        // by +8.
        l_L80177854:
            c.RA = 2149157484u;
            UpdateStatueTiles_mar(c, m);
            c.A0 = 29u;
            c.V0 = c.S1 << 1;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V1 = a.ReadU16(c.At - 20696u);
            c.V0 = a.ReadU16(c.S0 + 6u);
            c.A1 = c.S2;
            c.V0 = c.V0 - 58u;
            a.WriteU16(c.S0 + 126u, (UInt16)c.V1);
            a.WriteU16(c.S0 + 6u, (UInt16)c.V0);
            c.RA = 2149157528u;
            CreateEntityFromCurrentEntity_mar(c, m);
            c.V0 = 4294934529u;
            a.WriteU16(c.S2 + 84u, (UInt16)c.V0);
            c.V0 = c.S1 + 10u;
            a.WriteU16(c.S2 + 86u, (UInt16)c.V0);
            c.V0 = 63u;
            a.WriteU16(c.S2 + 36u, (UInt16)c.V0);
            c.V0 = 8u;
            a.WriteU8(c.S2 + 25u, (byte)c.V0);
            c.V0 = 16u;
            a.WriteU8(c.S2 + 24u, (byte)c.V0);
            c.V0 = a.ReadU16(c.S2 + 6u);
            c.V1 = 2348810240u;
            a.WriteU32(c.S2 + 52u, c.V1);
            c.V0 = c.V0 + 8u;
            a.WriteU16(c.S2 + 6u, (UInt16)c.V0);
            goto l_Exit;

        // GetPlayerCollisionWith_mar gets this entity with 16, 32 and 19; its result is not read
        // here.
        l_L80177880:
            c.A1 = 16u;
            c.A2 = 32u;
            c.A3 = 19u;
            c.RA = 2149157716u;
            GetPlayerCollisionWith_mar(c, m);
            // Field 46 is zero only on the first frame of a move: the tile block is cleared to 0
            // if the flag is set, the 96-frame timer is armed and field 46 becomes 1.
            c.V0 = a.ReadU16(c.S0 + 46u);
            if (c.V0 != 0u)
            {
                goto l_L80177978;
            }
            c.V0 = a.ReadU16(c.S0 + 126u);
            if (c.V0 == 0u)
            {
                goto l_L80177950;
            }
            c.V0 = a.ReadU16(c.S0 + 48u);
            if (c.V0 == 0u)
            {
                c.A0 = 12u;
                goto l_L80177948;
            }
            c.A0 = 12u;
            c.A0 = 2u;
        l_L80177948:
            c.A1 = 0u;
            c.RA = 2149157776u;
            UpdateStatueTiles_mar(c, m);
        l_L80177950:
            c.V0 = a.ReadU16(c.S0 + 46u);
            c.V1 = 96u;
            a.WriteU16(c.S0 + 124u, (UInt16)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 46u, (UInt16)c.V0);
        // Each frame 32-bit field 0 moves by a per-parameter 32-bit step (table indexed by
        // parameter * 4), added while the flag is set and subtracted while it is clear; 96 frames
        // move it 96 steps.
        l_L80177978:
            c.V0 = a.ReadU16(c.S0 + 126u);
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 << 2;
                goto l_L801779C4;
            }
            c.V0 = c.S1 << 2;
            c.V1 = a.ReadU32(c.S0 + 0u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 4768u);
            c.V1 = c.V1 + c.V0;
            goto l_L80177A0C;
        l_L801779C4:
            c.V1 = a.ReadU32(c.S0 + 0u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 4768u);
            c.V1 = c.V1 - c.V0;
        l_L80177A0C:
            a.WriteU32(c.S0 + 0u, c.V1);
            c.V0 = a.ReadU16(c.S0 + 124u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S0 + 124u, (UInt16)c.V0);
            c.V0 = c.V0 & 65535u;
            if (c.V0 != 0u)
            {
                goto l_Exit;
            }
            // On expiry with the flag clear the tile block is filled with 1431, so tiles are
            // removed at the start of a move one way and restored at the end of a move the other
            // way.
            c.V0 = a.ReadU16(c.S0 + 126u);
            if (c.V0 != 0u)
            {
                goto l_L80177A28;
            }
            c.V0 = a.ReadU16(c.S0 + 48u);
            if (c.V0 == 0u)
            {
                c.A0 = 12u;
                goto l_L801779B0;
            }
            c.A0 = 12u;
            c.A0 = 2u;
        l_L801779B0:
            c.A1 = 1431u;
            c.RA = 2149157936u;
            UpdateStatueTiles_mar(c, m);
        l_L80177A28:
            a.WriteU16(c.S3 + 126u, (UInt16)0);
            c.V0 = a.ReadU16(c.S0 + 44u);
            a.WriteU16(c.S0 + 60u, (UInt16)0);
            a.WriteU16(c.S0 + 46u, (UInt16)0);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S0 + 44u, (UInt16)c.V0);
        l_Exit:
            c.V0 = a.ReadU16(c.S0 + 2u);
            a.WriteU16(c.S2 + 2u, (UInt16)c.V0);
            c.RA = a.ReadU32(c.SP + 32u);
            c.S3 = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }

        /// <summary>
        /// State 0 sets up once, then asks a function pointer for an index into an array of 52-byte
        /// records and fills one; state 1 moves to 2 or 3 by field 126; states 2 and 3 call one
        /// fixed routine with different tables and fall back to 1 when field 126 is zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityStatueGear_mar(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.V0 = 1u;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.S1 = a.ReadU16(c.S0 + 48u);
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto l_L80177B94;
            }
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                goto l_L80177AF8;
            }
            // States 2 and 3 go to their call blocks; any other state above 1 just exits.
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.V0 = 3u;
                goto l_L80177B50;
            }
            c.V0 = 3u;
            if (c.V1 != c.V0)
            {
                goto l_L80177D00;
            }
            goto l_L80177B78;
        l_L80177AF8:
            if (c.V1 != 0u)
            {
                goto l_L80177D00;
            }
            // Field 46 marks setup done, so later frames in state 0 only retry the index call.
            c.V0 = a.ReadU16(c.S0 + 46u);
            if (c.V0 == 0u)
            {
                goto l_L80177B84;
            }
            c.A0 = 1u;
            goto l_L80177C00;
        l_L80177B84:
            c.A0 = 1u;
            // Setup: InitializeEntity_mar, field 86 = 17, field 36 = 128, field 2 moved by a
            // per-parameter table entry, field 6 moved by -44, state zeroed and field 46 counted
            // up.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 996u;
            c.RA = 2149158128u;
            InitializeEntity_mar(c, m);
            c.V0 = 4294934529u;
            a.WriteU16(c.S0 + 84u, (UInt16)c.V0);
            c.V0 = 17u;
            a.WriteU16(c.S0 + 86u, (UInt16)c.V0);
            c.V0 = 128u;
            a.WriteU16(c.S0 + 36u, (UInt16)c.V0);
            c.V0 = c.S1 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A1 = a.ReadU16(c.At + 4752u);
            c.A0 = a.ReadU16(c.S0 + 46u);
            c.V0 = a.ReadU16(c.S0 + 2u);
            c.V1 = a.ReadU16(c.S0 + 6u);
            a.WriteU16(c.S0 + 44u, 0);
            c.A0 = c.A0 + 1u;
            c.V0 = c.V0 + c.A1;
            c.V1 = c.V1 - 44u;
            a.WriteU16(c.S0 + 2u, (UInt16)c.V0);
            a.WriteU16(c.S0 + 6u, (UInt16)c.V1);
            a.WriteU16(c.S0 + 46u, (UInt16)c.A0);
            c.A0 = 1u;
        // Calls the code address in a fixed global with A0 = A1 = 1 and sign-extends the low 16
        // bits of V0; -1 keeps state 0 so the call repeats next frame.
        l_L80177C00:
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149158232u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A0 == c.V0)
            {
                c.V1 = 8388608u;
                goto l_L80177D00;
            }
            c.V1 = 8388608u;
            c.V0 = a.ReadU32(c.S0 + 52u);
            // The index is saved in field 100 and bit 23 (8388608) is set in 32-bit field 52.
            a.WriteU32(c.S0 + 100u, c.A0);
            c.V0 = c.V0 | c.V1;
            // Shifts and adds build index * 52: 3i, 12i, 13i, 52i; index 3 lands 156 bytes past
            // the array base.
            c.V1 = c.A0 << 1;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 << 2;
            a.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.V1 = c.V1 + c.V0;
            // Record setup: bytes 4-6 cleared, offset 8 = field 2 - 6, offset 10 = field 6 - 16,
            // bytes 12/13 = 12/32, offset 38 = 127, offset 50 = 0, then the state becomes 1.
            a.WriteU8(c.V1 + 6u, (byte)0);
            a.WriteU8(c.V1 + 5u, (byte)0);
            a.WriteU8(c.V1 + 4u, (byte)0);
            c.V0 = a.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 - 6u;
            a.WriteU16(c.V1 + 8u, (UInt16)c.V0);
            c.A0 = a.ReadU16(c.S0 + 6u);
            c.V0 = 12u;
            a.WriteU8(c.V1 + 12u, (byte)c.V0);
            c.V0 = 32u;
            a.WriteU8(c.V1 + 13u, (byte)c.V0);
            c.V0 = 127u;
            a.WriteU16(c.V1 + 38u, (UInt16)c.V0);
            a.WriteU16(c.V1 + 50u, (UInt16)0);
            c.A0 = c.A0 - 16u;
            a.WriteU16(c.V1 + 10u, (UInt16)c.A0);
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            goto l_L80177CF4;
        // Field 126 equal to 1 moves to state 2 with field 80 = field 86 - 17; equal to 2 moves to
        // state 3 with field 80 = 20 - field 86; field 82 is zeroed every frame here. With field
        // 86 still 17 these give 0 and 3.
        l_L80177B94:
            c.V0 = a.ReadU16(c.S0 + 126u);
            if (c.V0 != c.V1)
            {
                c.V1 = 2u;
                goto l_L80177CB4;
            }
            c.V1 = 2u;
            c.V0 = a.ReadU16(c.S0 + 86u);
            a.WriteU16(c.S0 + 44u, (UInt16)c.V1);
            c.V0 = c.V0 - 17u;
            a.WriteU16(c.S0 + 80u, (UInt16)c.V0);
        l_L80177CB4:
            c.V1 = a.ReadU16(c.S0 + 126u);
            c.V0 = 2u;
            if (c.V1 != c.V0)
            {
                c.V0 = 3u;
                goto l_L80177CC8;
            }
            c.V0 = 3u;
            c.V1 = a.ReadU16(c.S0 + 86u);
            a.WriteU16(c.S0 + 44u, (UInt16)c.V0);
            c.V0 = 20u;
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S0 + 80u, (UInt16)c.V0);
        l_L80177CC8:
            a.WriteU16(c.S0 + 82u, 0);
            goto l_L80177D00;
        // A0 is the table for state 2 (+4804) or state 3 (+4816) and A1 this entity; once field
        // 126 reads zero after the call, the state returns to 1.
        l_L80177B50:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 4804u;
            goto l_L80177CD8;
        l_L80177B78:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 4816u;
        l_L80177CD8:
            c.A1 = c.S0;
            c.RA = 2149158488u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149123256u);
            c.V0 = a.ReadU16(c.S0 + 126u);
            if (c.V0 != 0u)
            {
                c.V0 = 1u;
                goto l_L80177D00;
            }
            c.V0 = 1u;
        l_L80177CF4:
            a.WriteU16(c.S0 + 44u, (UInt16)c.V0);
        l_L80177D00:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
