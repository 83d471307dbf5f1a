/*
 * Runs one frame of a state machine for an entity whose address arrives in A0, keyed on the u16
 * step at offset +44 and dispatched through a jump table read from a global array. Most targets
 * work on the entity held in S1. They claim a free entry in a 31-entry u16 slot table, allocate a
 * linked chain of 52-byte primitives, and make the entity bob through MoveEntity. They render byte
 * strings into a scratch buffer with BlitChar, upload it with LoadTPage, animate the primitives
 * open, and finally call DestroyEntity on a timer. While the step is below 2, the shared tail
 * blinks the entity and spawns fading sparkle quads in spare primitives. A second set of targets
 * works on an entity held in S0 and exits through its own register restore. That set sets up
 * primitives, clears and draws a text area, grows it, and destroys the entity after the lifetime
 * kept at +48.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_top
    {
        /// <summary>
        /// Takes the entity in A0, reads and writes CPU state through c, and reaches memory as
        /// PSMemory. The 80-byte stack frame holds saved registers at +48..+72 and scratch values
        /// at +16..+40 that are used as call arguments and as a text pen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityRelicOrb_top(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The frame must be reserved before the saves below. Each exit path pops exactly 80
            // bytes again.
            c.SP -= 80u;
            mem.WriteU32(c.SP + 52u, c.S1);
            // S1 keeps the entity pointer for every target that works on it. The A0 copy is
            // overwritten by later calls.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 72u, c.RA);
            mem.WriteU32(c.SP + 68u, c.S5);
            mem.WriteU32(c.SP + 64u, c.S4);
            mem.WriteU32(c.SP + 60u, c.S3);
            mem.WriteU32(c.SP + 56u, c.S2);
            mem.WriteU32(c.SP + 48u, c.S0);
            // +48 with bit 15 cleared becomes S4. S4 is later used as an index into a byte table
            // and into 16-byte records.
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V1 = mem.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u)
            {
                c.S4 = c.V0 & 32767u;
            }
            else
            {
                c.S4 = c.V0 & 32767u;
                // Steps 1 to 4 jump straight to step 5 when the byte at +72 is nonzero. For
                // example, step 2 with +72 = 1 writes 5 to +44, and the table is then indexed with
                // 5.
                c.V0 = c.V1 < 5u ? 1u : 0;
                if (c.V0 == 0u)
                {
                    // Steps of 5 or more skip the +72 check, and V0 already holds the step < 10
                    // test.
                    c.V0 = c.V1 < 10u ? 1u : 0;
                    goto skip_0;
                }
                c.V0 = c.V1 < 10u ? 1u : 0;
                c.V0 = mem.ReadU8(c.S1 + 72u);
                if (c.V0 == 0u)
                {
                    c.V0 = 5u;
                }
                else
                {
                    c.V0 = 5u;
                    mem.WriteU16(c.S1 + 44u, (ushort)(c.V0 & 65535u));
                    c.V1 = mem.ReadU16(c.S1 + 44u);
                }
            }
            c.V0 = c.V1 < 10u ? 1u : 0;
            skip_0:;
            // Any step of 10 or more bypasses the jump table and goes to the shared tail at
            // skip_1.
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto skip_1;
            }
            // The table index is step * 4, so each entry is one 32-bit target address, and each
            // target is matched against the known labels below.
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At - 29932u);
            uint dispatchTarget_0 = c.V0;
            if (dispatchTarget_0 <= 2149268736u)
            {
                if (dispatchTarget_0 <= 2149267912u)
                {
                    if (dispatchTarget_0 == 2149267352u)
                    {
                        goto func_80156ff8;
                    }
                    if (dispatchTarget_0 == 2149267816u)
                    {
                        goto func_80157228;
                    }
                    if (dispatchTarget_0 == 2149267912u)
                    {
                        goto func_801572c8;
                    }
                }
                else
                {
                    if (dispatchTarget_0 == 2149268360u)
                    {
                        goto func_80157448;
                    }
                    if (dispatchTarget_0 == 2149268560u)
                    {
                        goto func_80157510;
                    }
                    if (dispatchTarget_0 == 2149268736u)
                    {
                        goto func_801575c0;
                    }
                }
            }
            else if (dispatchTarget_0 <= 2149270356u)
            {
                if (dispatchTarget_0 == 2149269112u)
                {
                    goto func_80157738;
                }
                // This entry leads straight to the shared tail, so that step only blinks, spawns
                // sparkles and ages them.
                if (dispatchTarget_0 == 2149269464u)
                {
                    goto skip_1;
                }
                if (dispatchTarget_0 == 2149270356u)
                {
                    goto func_80157ab4;
                }
            }
            else if (dispatchTarget_0 <= 2149271060u)
            {
                if (dispatchTarget_0 == 2149270584u)
                {
                    goto func_80157d2c;
                }
                if (dispatchTarget_0 == 2149271060u)
                {
                    goto func_801580b8;
                }
            }
            else
            {
                if (dispatchTarget_0 == 2149271276u)
                {
                    goto func_80158164;
                }
                if (dispatchTarget_0 == 2149271536u)
                {
                    goto func_80158454;
                }
            }
            // A target outside the known labels is invoked through Dispatcher, and the method
            // returns at once.
            Dispatcher.Call(c, m, c.V0);
            return;
            // This is the setup step for the S1 entity. It can end in DestroyEntity, in a reset to
            // step 0, or in full setup followed by the tail.
            func_80156ff8:;
            c.V0 = c.S4 & 65535u;
            c.At = 2148073472u;
            c.At += c.V0;
            // Bit 0 of the byte at table + S4 decides whether this entity is destroyed
            // immediately, before InitializeEntity or any allocation.
            c.V0 = mem.ReadU8(c.At + 31076u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                goto func_80157bb8;
            }
            c.A0 = 2149056512u;
            c.A0 += 2464u;
            c.S0 = 0u;
            c.RA = 2149267400u;
            // InitializeEntity gets a fixed address in A0, and RA is set so that the callee
            // returns into this frame.
            InitializeEntity_top(c, m);
            c.S5 = 2149318656u;
            c.S5 -= 15076u;
            // This scans the 31-entry u16 table at S5 for the first zero entry. The shift left 16
            // followed by the arithmetic shift right 15 is a sign-extended S0 * 2 byte offset. For
            // example, if entries 0 and 1 are nonzero and entry 2 is zero, the scan leaves S0 = 2.
            c.V0 = c.S0 << 16;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 += c.S5;
                c.V0 = mem.ReadU16(c.V0);
                if (c.V0 == 0u)
                {
                    c.V0 = c.S0 + 1u;
                    goto skip_2;
                }
                c.V0 = c.S0 + 1u;
                c.S0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 31 ? 1u : 0;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V0 = c.S0 << 16;
            }
            c.V0 = c.S0 << 16;
            skip_2:;
            c.V0 = c.S0 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            // S3 is the found index, or 31 when every entry was in use. At 31 the step is reset to
            // 0 and the method exits, so setup is retried on a later frame.
            c.V0 = (int)c.S3 < 31 ? 1u : 0;
            if (c.V0 == 0u)
            {
                c.A0 = 4u;
            }
            else
            {
                c.A0 = 4u;
                // A function pointer from a global is called with A0 = 4 and A1 = 7. Its 16-bit
                // result is sign-extended into S2, and -1 takes the same reset-to-0 exit. Later
                // code walks up to seven linked primitives from this index.
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14408u);
                c.A1 = 7u;
                c.RA = 2149267500u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S2 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.S2 != c.V0)
                {
                    c.V1 = 8388608u;
                    goto skip_3;
                }
                c.V1 = 8388608u;
            }
            mem.WriteU16(c.S1 + 44u, 0);
            goto epilogue_0;
            skip_3:;
            // On success, +100 keeps the primitive index, +140 keeps the slot index, bit 8388608
            // is set in the flags at +52, and writing 16 into the slot entry marks it as taken.
            c.V0 = mem.ReadU32(c.S1 + 52u);
            mem.WriteU32(c.S1 + 100u, c.S2);
            mem.WriteU16(c.S1 + 140u, (ushort)(c.S0 & 65535u));
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = c.S3 << 1;
            c.V0 += c.S5;
            c.V1 = 16u;
            mem.WriteU16(c.V0, (ushort)(c.V1 & 65535u));
            c.V1 = 2147745792u;
            // The 16-byte records start at a pointer in a global and are indexed by S4 * 16. Their
            // u16 fields at +8 and +10 go to another function pointer together with the slot index
            // in A2.
            c.V1 = mem.ReadU32(c.V1 - 14256u);
            c.V0 = c.S4 << 4;
            c.V0 += c.V1;
            c.A0 = mem.ReadU16(c.V0 + 8u);
            c.A1 = mem.ReadU16(c.V0 + 10u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14292u);
            c.A2 = c.S3;
            c.RA = 2149267608u;
            Dispatcher.Call(c, m, c.V0);
            // This computes the primitive address as base + index * 52 through the shifts 3x, 12x,
            // 13x and 52x. Index 2 gives base + 104. The first word of each primitive links to the
            // next one, and a null word ends the chain.
            c.V0 = c.S2 << 1;
            c.V0 += c.S2;
            c.V0 = c.V0 << 2;
            c.V0 += c.S2;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 += 28652u;
            c.A2 = c.V0 + c.V1;
            if (c.A2 == 0u)
            {
                c.A3 = 0u;
            }
            else
            {
                c.A3 = 0u;
                // These values are derived from the slot number. For S0 = 10: T1 = 474, T0 = 33,
                // A1 = 47, A0 = 145 and V1 = 159. Each byte pair differs by 14.
                c.T3 = 8u;
                c.T2 = 26u;
                c.T1 = c.S0 + 464u;
                c.V1 = c.S0;
                c.V0 = c.V1 & 7u;
                c.V0 = c.V0 << 4;
                c.T0 = c.V0 | 1u;
                c.A1 = c.V0 | 15u;
                c.V1 = c.V1 & 24u;
                c.V1 = c.V1 << 1;
                c.A0 = c.V1 | 129u;
                c.V1 = c.V1 | 143u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Only the first primitive gets the slot-derived fields and +50 = 6. Every
                    // later one gets +50 = 8, which the sparkle code reads as a free primitive.
                    // All of them get +38 = 126.
                    if (c.A3 == 0u)
                    {
                        c.V0 = 6u;
                    }
                    else
                    {
                        c.V0 = 6u;
                        mem.WriteU16(c.A2 + 50u, (ushort)(c.T3 & 65535u));
                        goto skip_5;
                    }
                    mem.WriteU16(c.A2 + 26u, (ushort)(c.T2 & 65535u));
                    mem.WriteU16(c.A2 + 14u, (ushort)(c.T1 & 65535u));
                    mem.WriteU8(c.A2 + 36u, (byte)(c.T0 & 255u));
                    mem.WriteU8(c.A2 + 12u, (byte)(c.T0 & 255u));
                    mem.WriteU8(c.A2 + 48u, (byte)(c.A1 & 255u));
                    mem.WriteU8(c.A2 + 24u, (byte)(c.A1 & 255u));
                    mem.WriteU8(c.A2 + 25u, (byte)(c.A0 & 255u));
                    mem.WriteU8(c.A2 + 13u, (byte)(c.A0 & 255u));
                    mem.WriteU8(c.A2 + 49u, (byte)(c.V1 & 255u));
                    mem.WriteU8(c.A2 + 37u, (byte)(c.V1 & 255u));
                    mem.WriteU16(c.A2 + 50u, (ushort)(c.V0 & 65535u));
                    skip_5:;
                    c.V0 = 126u;
                    mem.WriteU16(c.A2 + 38u, (ushort)(c.V0 & 65535u));
                    // The loop follows link words until it reads null. A3 counts primitives so
                    // that the first one can be told apart.
                    c.A2 = mem.ReadU32(c.A2);
                    if (c.A2 == 0u)
                    {
                        break;
                    }
                    c.A3 = c.A3 + 1u;
                }
                c.A3 = c.A3 + 1u;
            }
            // Writes the starting motion state: the low 16 bits, 32768, to +4; 16384 to +12; a
            // 64-frame counter to +144; and a per-frame delta of -512 to +148.
            c.V0 = 4294934528u;
            mem.WriteU16(c.S1 + 4u, (ushort)(c.V0 & 65535u));
            c.V0 = 16384u;
            mem.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = 64u;
            mem.WriteU16(c.S1 + 144u, (ushort)(c.V0 & 65535u));
            c.V0 = 4294966784u;
            mem.WriteU32(c.S1 + 148u, c.V0);
            goto skip_1;
            // This is the bobbing step. Each frame it adds the delta at +148 to +12 and decrements
            // the counter at +144. When the counter reaches 0, it is reset to 64 and the delta is
            // negated. Starting from 16384 with delta -512, +12 falls to -16384 over 64 frames and
            // then climbs back.
            func_80157228:;
            c.V0 = mem.ReadU32(c.S1 + 12u);
            c.V1 = mem.ReadU16(c.S1 + 144u);
            c.A0 = mem.ReadU32(c.S1 + 148u);
            c.V1 = c.V1 - 1u;
            c.V0 = c.V0 + c.A0;
            mem.WriteU16(c.S1 + 144u, (ushort)(c.V1 & 65535u));
            c.V1 = c.V1 & 65535u;
            if (c.V1 != 0u)
            {
                mem.WriteU32(c.S1 + 12u, c.V0);
            }
            else
            {
                mem.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = mem.ReadU32(c.S1 + 148u);
                c.V1 = 64u;
                mem.WriteU16(c.S1 + 144u, (ushort)(c.V1 & 65535u));
                c.V0 = 0u - c.V0;
                mem.WriteU32(c.S1 + 148u, c.V0);
            }
            c.RA = 2149267880u;
            // MoveEntity runs after +12 has been updated. The slot entry named by the
            // sign-extended +140 is rewritten to 16 every frame, so the slot stays marked.
            MoveEntity_top(c, m);
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 140u);
            c.V1 = 16u;
            c.V0 = c.V0 << 1;
            c.At = 2149318656u;
            c.At += c.V0;
            mem.WriteU16(c.At - 15076u, (ushort)(c.V1 & 65535u));
            goto skip_1;
            // Calls a function pointer from a global with the S4 value in A0 and 8192 in A1.
            func_801572c8:;
            c.S0 = c.S4 & 65535u;
            c.A0 = c.S0;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14264u);
            c.A1 = 8192u;
            c.RA = 2149267940u;
            Dispatcher.Call(c, m, c.V0);
            // Whether S0 is below 22 or not, control reaches the ClearImage setup with A0 pointing
            // at the stack rectangle and A1 = 0.
            c.V0 = c.S0 < 22u ? 1u : 0;
            if (c.V0 != 0u)
            {
                c.A0 = c.SP + 32u;
            }
            else
            {
                c.A0 = c.SP + 32u;
                c.V0 = c.S0 < 20u ? 1u : 0;
                if (c.V0 == 0u)
                {
                    c.A1 = 0u;
                    goto skip_8;
                }
                c.A1 = 0u;
                c.At = 2148073472u;
                c.At += c.S0;
                c.V0 = mem.ReadU8(c.At + 31076u);
                c.V0 = c.V0 ^ 2u;
                c.At = 2148073472u;
                c.At += c.S0;
                mem.WriteU8(c.At + 31076u, (byte)(c.V0 & 255u));
            }
            c.A1 = 0u;
            skip_8:;
            c.A2 = 0u;
            c.A3 = 0u;
            // Sets bit 65536 in the flags at +52. It then builds the rectangle x 0, y 256, width
            // 64, height 16 at SP+32 for ClearImage.
            c.V0 = mem.ReadU32(c.S1 + 52u);
            c.V1 = 65536u;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = 256u;
            mem.WriteU16(c.SP + 34u, (ushort)(c.V0 & 65535u));
            c.V0 = 64u;
            mem.WriteU16(c.SP + 36u, (ushort)(c.V0 & 65535u));
            c.V0 = 16u;
            mem.WriteU16(c.SP + 32u, 0);
            mem.WriteU16(c.SP + 38u, (ushort)(c.V0 & 65535u));
            c.RA = 2149268056u;
            SoTN_main.ClearImage(c, m);
            // Rewrites exactly three primitives starting at the indexed one. The first gets byte
            // +7 = 6, fixed coordinates and +50 = 8. Primitives 1 and 2 get byte +7 = 3, x = 128
            // and y = 167 on all four corners, zeroed colour bytes except one 128-valued set, +38
            // = 509 and +50 = 17.
            c.A3 = 0u;
            c.T0 = 16u;
            c.A0 = 128u;
            c.V1 = mem.ReadU32(c.S1 + 100u);
            c.A1 = 167u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 += 28652u;
            c.A2 = c.V0 + c.V1;
            do
            {
                Interrupts.Poll(c, m);
                if (c.A3 != 0u)
                {
                    c.V0 = 3u;
                }
                else
                {
                    c.V0 = 3u;
                    c.V0 = 6u;
                    mem.WriteU8(c.A2 + 7u, (byte)(c.V0 & 255u));
                    c.V0 = 160u;
                    mem.WriteU16(c.A2 + 10u, (ushort)(c.V0 & 65535u));
                    c.V0 = 240u;
                    mem.WriteU8(c.A2 + 24u, (byte)(c.V0 & 255u));
                    c.V0 = 417u;
                    mem.WriteU16(c.A2 + 14u, (ushort)(c.V0 & 65535u));
                    c.V0 = 510u;
                    mem.WriteU16(c.A2 + 38u, (ushort)(c.V0 & 65535u));
                    c.V0 = 8u;
                    mem.WriteU16(c.A2 + 26u, (ushort)(c.T0 & 65535u));
                    mem.WriteU16(c.A2 + 8u, (ushort)(c.T0 & 65535u));
                    mem.WriteU8(c.A2 + 12u, 0);
                    mem.WriteU8(c.A2 + 13u, 0);
                    mem.WriteU8(c.A2 + 25u, (byte)(c.T0 & 255u));
                    goto skip_9;
                }
                mem.WriteU8(c.A2 + 7u, (byte)(c.V0 & 255u));
                c.V0 = 1u;
                mem.WriteU16(c.A2 + 44u, (ushort)(c.A0 & 65535u));
                mem.WriteU16(c.A2 + 32u, (ushort)(c.A0 & 65535u));
                mem.WriteU16(c.A2 + 20u, (ushort)(c.A0 & 65535u));
                mem.WriteU16(c.A2 + 8u, (ushort)(c.A0 & 65535u));
                mem.WriteU16(c.A2 + 46u, (ushort)(c.A1 & 65535u));
                mem.WriteU16(c.A2 + 34u, (ushort)(c.A1 & 65535u));
                mem.WriteU16(c.A2 + 22u, (ushort)(c.A1 & 65535u));
                mem.WriteU16(c.A2 + 10u, (ushort)(c.A1 & 65535u));
                mem.WriteU8(c.A2 + 40u, 0);
                mem.WriteU8(c.A2 + 28u, 0);
                mem.WriteU8(c.A2 + 16u, 0);
                mem.WriteU8(c.A2 + 4u, 0);
                mem.WriteU8(c.A2 + 41u, 0);
                mem.WriteU8(c.A2 + 29u, 0);
                mem.WriteU8(c.A2 + 17u, 0);
                mem.WriteU8(c.A2 + 5u, 0);
                mem.WriteU8(c.A2 + 42u, 0);
                mem.WriteU8(c.A2 + 30u, 0);
                mem.WriteU8(c.A2 + 18u, 0);
                // Primitive 1 sets bytes +6, +18, +30 and +42 to 128, while primitive 2 falls
                // through and sets +5, +17, +29 and +41 instead.
                if (c.A3 != c.V0)
                {
                    mem.WriteU8(c.A2 + 6u, 0);
                }
                else
                {
                    mem.WriteU8(c.A2 + 6u, 0);
                    mem.WriteU8(c.A2 + 42u, (byte)(c.A0 & 255u));
                    mem.WriteU8(c.A2 + 30u, (byte)(c.A0 & 255u));
                    mem.WriteU8(c.A2 + 18u, (byte)(c.A0 & 255u));
                    mem.WriteU8(c.A2 + 6u, (byte)(c.A0 & 255u));
                    goto skip_10;
                }
                mem.WriteU8(c.A2 + 41u, (byte)(c.A0 & 255u));
                mem.WriteU8(c.A2 + 29u, (byte)(c.A0 & 255u));
                mem.WriteU8(c.A2 + 17u, (byte)(c.A0 & 255u));
                mem.WriteU8(c.A2 + 5u, (byte)(c.A0 & 255u));
                skip_10:;
                c.V0 = 509u;
                mem.WriteU16(c.A2 + 38u, (ushort)(c.V0 & 65535u));
                c.V0 = 17u;
                skip_9:;
                mem.WriteU16(c.A2 + 50u, (ushort)(c.V0 & 65535u));
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (int)c.A3 < 3 ? 1u : 0;
            } while (c.V0 != 0u);
            // Advances the step by one through the shared store at func_80157d14.
            c.V0 = mem.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            goto func_80157d14;
            // This is the text step. It zeroes a 3072-byte buffer at S3: A3 counts from 3071 down
            // to -1, giving 3072 writes. It then draws two zero-terminated byte strings into that
            // buffer.
            func_80157448:;
            c.S0 = 0u;
            c.S3 = 2148007936u;
            c.S3 -= 4124u;
            c.V0 = c.S3;
            c.A0 = 2149056512u;
            c.A0 = mem.ReadU32(c.A0 + 5948u);
            c.A3 = 3071u;
            mem.WriteU16(c.SP + 40u, (ushort)(0 & 65535u));
            // The first string comes from a pointer in a global. When its terminator is hit, S0
            // flips to 1 and the second string comes from offset 0 of the S4 record. Because the
            // pen at SP+40 is not reset between them, the second string continues after the first.
            // A second terminator ends the loop.
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.V0, 0);
                c.A3 = c.A3 - 1u;
                if ((int)c.A3 < 0)
                {
                    break;
                }
                c.V0 = c.V0 + 1u;
            }
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.SP + 40u, (ushort)(0 & 65535u));
            c.S2 = c.S4 << 4;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0);
                if (c.V0 != 0u)
                {
                    c.A1 = c.SP + 40u;
                }
                else
                {
                    c.A1 = c.SP + 40u;
                    if (c.S0 != 0u)
                    {
                        c.S0 = 1u;
                        break;
                    }
                    c.S0 = 1u;
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14256u);
                    c.V0 = c.S2 + c.V0;
                    c.A0 = mem.ReadU32(c.V0);
                    continue;
                }
                // BlitChar gets the read position in A0, the pen at SP+40, the buffer and 192 in
                // A3. Its returned V0 becomes the next read position.
                c.A2 = c.S3;
                c.A3 = 192u;
                c.RA = 2149268480u;
                BlitChar_top(c, m);
                c.A0 = c.V0;
            }
            // LoadTPage uploads the buffer, with stack arguments 256, 384 and 16 at SP+16..+24.
            c.A0 = c.S3;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            c.V0 = 256u;
            mem.WriteU32(c.SP + 16u, c.V0);
            c.V0 = 384u;
            mem.WriteU32(c.SP + 20u, c.V0);
            c.V0 = 16u;
            mem.WriteU32(c.SP + 24u, c.V0);
            c.RA = 2149268532u;
            SoTN_main.LoadTPage(c, m);
            // Resets the frame counter at +124, keeps the final pen value from SP+40 in +126 for
            // func_80157738, and advances the step.
            c.V0 = mem.ReadU16(c.S1 + 44u);
            mem.WriteU16(c.S1 + 124u, 0);
            c.V1 = mem.ReadU16(c.SP + 40u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 126u, (ushort)(c.V1 & 65535u));
            mem.WriteU16(c.S1 + 44u, (ushort)(c.V0 & 65535u));
            goto skip_1;
            // Starts from the primitive linked after the indexed one, by reading the link word at
            // the entry, and adjusts two primitives per frame. The first primitive's +32 x falls
            // by 3 and its +44 x rises by 3 per frame, so after the 8 frames counted at
            // func_80157d6c each has moved 24.
            func_80157510:;
            c.V1 = mem.ReadU32(c.S1 + 100u);
            c.A3 = 0u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At += c.V0;
            c.A2 = mem.ReadU32(c.At + 28652u);
            do
            {
                Interrupts.Poll(c, m);
                // Both primitives copy their new +22 value into +10 and their new +46 value into
                // +34, so those corner pairs stay equal.
                if (c.A3 == 0u)
                {
                    c.A0 = mem.ReadU16(c.A2 + 22u);
                    c.A1 = mem.ReadU16(c.A2 + 46u);
                    c.V0 = mem.ReadU16(c.A2 + 32u);
                    c.V1 = mem.ReadU16(c.A2 + 44u);
                    c.A0 -= 4u;
                    c.A1 += 2u;
                    c.V0 -= 3u;
                    c.V1 += 3u;
                    mem.WriteU16(c.A2 + 32u, (ushort)(c.V0 & 65535u));
                    mem.WriteU16(c.A2 + 44u, (ushort)(c.V1 & 65535u));
                }
                else
                {
                    c.A0 = mem.ReadU16(c.A2 + 22u);
                    c.A1 = mem.ReadU16(c.A2 + 46u);
                    c.V0 = mem.ReadU16(c.A2 + 8u);
                    c.V1 = mem.ReadU16(c.A2 + 20u);
                    c.A0 -= 2u;
                    c.A1 += 4u;
                    c.V0 -= 3u;
                    c.V1 += 3u;
                    mem.WriteU16(c.A2 + 8u, (ushort)(c.V0 & 65535u));
                    mem.WriteU16(c.A2 + 20u, (ushort)(c.V1 & 65535u));
                }
                mem.WriteU16(c.A2 + 22u, (ushort)(c.A0 & 65535u));
                mem.WriteU16(c.A2 + 10u, (ushort)(c.A0 & 65535u));
                mem.WriteU16(c.A2 + 46u, (ushort)(c.A1 & 65535u));
                mem.WriteU16(c.A2 + 34u, (ushort)(c.A1 & 65535u));
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (int)c.A3 < 2 ? 1u : 0;
            } while (c.V0 != 0u);
            goto func_80157d6c;
            // A1 is the counter at +124. V1 = (counter + 1) * 12 gives T1 = 128 - V1 and T0 = 128
            // + V1. A0 = counter * 120 is divided by 7, rounding toward zero, through the high
            // word of the multiply. For counter 3: A0 = 360, the HI word is -155, (-155 + 360) >>
            // 2 = 51, T1 = 80 and T0 = 176.
            func_801575c0:;
            c.A3 = 0u;
            c.A2 = 2454257664u;
            c.A1 = mem.ReadU16(c.S1 + 124u);
            c.A2 = c.A2 | 9363u;
            c.V0 = c.A1 + 1u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.A0 = c.A1 << 4;
            c.A0 -= c.A1;
            c.A0 = c.A0 << 3;
            long result_0 = (long)(int)c.A0 * (long)(int)c.A2;
            c.LO = (uint)result_0;
            c.HI = (uint)(result_0 >> 32);
            c.V0 = 128u;
            c.T1 = c.V0 - c.V1;
            c.T0 = c.V1 + 128u;
            c.V1 = mem.ReadU32(c.S1 + 100u);
            // A1 becomes counter * 2, the byte offset used to read four u16 tables that add 167 to
            // give y values.
            c.A1 = c.A1 << 1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At += c.V0;
            c.A2 = mem.ReadU32(c.At + 28652u);
            c.V0 = c.HI;
            c.V0 += c.A0;
            c.V0 = (uint)((int)c.V0 >> 2);
            c.A0 = (uint)((int)c.A0 >> 31);
            c.A0 = c.V0 - c.A0;
            do
            {
                Interrupts.Poll(c, m);
                // Prim 0 mirrors prims 1 and 2: its x values at +32/+44 use A0 while +8/+20 use
                // T1/T0, and the roles swap for the others. Each frame also lowers one colour byte
                // pair by 16.
                if (c.A3 != 0u)
                {
                    c.V0 = c.A0 + 104u;
                }
                else
                {
                    c.V0 = c.A0 + 104u;
                    mem.WriteU16(c.A2 + 32u, (ushort)(c.V0 & 65535u));
                    c.V0 = 152u;
                    c.V0 -= c.A0;
                    mem.WriteU16(c.A2 + 20u, (ushort)(c.T1 & 65535u));
                    mem.WriteU16(c.A2 + 8u, (ushort)(c.T0 & 65535u));
                    mem.WriteU16(c.A2 + 44u, (ushort)(c.V0 & 65535u));
                    c.At = 2149056512u;
                    c.At += c.A1;
                    c.V0 = mem.ReadU16(c.At + 5968u);
                    c.V0 = c.V0 + 167u;
                    mem.WriteU16(c.A2 + 22u, (ushort)(c.V0 & 65535u));
                    mem.WriteU16(c.A2 + 10u, (ushort)(c.V0 & 65535u));
                    c.V0 = mem.ReadU8(c.A2 + 42u);
                    c.At = 2149056512u;
                    c.At += c.A1;
                    c.V1 = mem.ReadU16(c.At + 5952u);
                    c.V0 -= 16u;
                    c.V1 = c.V1 + 167u;
                    mem.WriteU8(c.A2 + 42u, (byte)(c.V0 & 255u));
                    mem.WriteU8(c.A2 + 30u, (byte)(c.V0 & 255u));
                    goto skip_11;
                }
                mem.WriteU16(c.A2 + 8u, (ushort)(c.V0 & 65535u));
                c.V0 = 152u;
                c.V0 -= c.A0;
                mem.WriteU16(c.A2 + 20u, (ushort)(c.V0 & 65535u));
                mem.WriteU16(c.A2 + 44u, (ushort)(c.T1 & 65535u));
                mem.WriteU16(c.A2 + 32u, (ushort)(c.T0 & 65535u));
                c.At = 2149056512u;
                c.At += c.A1;
                c.V0 = mem.ReadU16(c.At + 5984u);
                c.V0 = c.V0 + 167u;
                mem.WriteU16(c.A2 + 22u, (ushort)(c.V0 & 65535u));
                mem.WriteU16(c.A2 + 10u, (ushort)(c.V0 & 65535u));
                c.V0 = mem.ReadU8(c.A2 + 17u);
                c.At = 2149056512u;
                c.At += c.A1;
                c.V1 = mem.ReadU16(c.At + 6000u);
                c.V0 -= 16u;
                c.V1 = c.V1 + 167u;
                mem.WriteU8(c.A2 + 17u, (byte)(c.V0 & 255u));
                mem.WriteU8(c.A2 + 5u, (byte)(c.V0 & 255u));
                skip_11:;
                mem.WriteU16(c.A2 + 46u, (ushort)(c.V1 & 65535u));
                mem.WriteU16(c.A2 + 34u, (ushort)(c.V1 & 65535u));
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = (int)c.A3 < 3 ? 1u : 0;
            } while (c.V0 != 0u);
            // This counter is shared with func_80157510. It increments +124, and when the counter
            // reaches 8 it clears it and advances the step through the store at func_80157d14.
            func_80157d6c:;
            c.V0 = mem.ReadU16(c.S1 + 124u);
            c.V1 = 8u;
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 124u, (ushort)(c.V0 & 65535u));
            c.V0 = c.V0 & 65535u;
            if (c.V0 != c.V1)
            {
                goto skip_1;
            }
            c.V0 = mem.ReadU16(c.S1 + 44u);
            mem.WriteU16(c.S1 + 124u, 0);
            c.V0 = c.V0 + 1u;
            func_80157d14:;
            mem.WriteU16(c.S1 + 44u, (ushort)(c.V0 & 65535u));
            goto skip_1;
            // Hides the first primitive by writing 0 to +50 and sets its x at +8 to 128 minus the
            // pen value at +126. For example, +126 = 40 gives 88. The counter at +124 then runs
            // on, and the entity is destroyed once the counter reaches 97.
            func_80157738:;
            c.V1 = mem.ReadU32(c.S1 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 += 28652u;
            c.A2 = c.V0 + c.V1;
            c.V1 = mem.ReadU16(c.S1 + 126u);
            c.V0 = 128u;
            mem.WriteU16(c.A2 + 50u, 0);
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.A2 + 8u, (ushort)(c.V0 & 65535u));
            c.V0 = mem.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 124u, (ushort)(c.V0 & 65535u));
            c.V0 = mem.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 < 97u ? 1u : 0;
            if (c.V0 != 0u)
            {
                goto skip_1;
            }
            // This shared exit destroys the S1 entity. It is reached from the bit-0 check in setup
            // and from the timeout above.
            func_80157bb8:;
            c.A0 = c.S1;
            c.RA = 2149269216u;
            DestroyEntity_top(c, m);
            goto epilogue_0;
            // Builds a sparkle in the free primitive found by the tail scan. Its centre is entity
            // +2 and +6 plus offsets from two u16 tables indexed by (+130 & 7) * 2, and the quad
            // spans 6 on each side. Colours start at 128, the age byte +19 starts at 0, and +50 =
            // 55 marks the primitive as in use.
            func_80157bf8:;
            Interrupts.Poll(c, m);
            c.V0 = 26u;
            mem.WriteU16(c.A2 + 26u, (ushort)(c.V0 & 65535u));
            c.V0 = 433u;
            mem.WriteU16(c.A2 + 14u, (ushort)(c.V0 & 65535u));
            c.V0 = 16u;
            mem.WriteU8(c.A2 + 48u, (byte)(c.V0 & 255u));
            mem.WriteU8(c.A2 + 24u, (byte)(c.V0 & 255u));
            c.V0 = 80u;
            mem.WriteU8(c.A2 + 25u, (byte)(c.V0 & 255u));
            mem.WriteU8(c.A2 + 13u, (byte)(c.V0 & 255u));
            c.V0 = 96u;
            mem.WriteU8(c.A2 + 36u, 0);
            mem.WriteU8(c.A2 + 12u, 0);
            mem.WriteU8(c.A2 + 49u, (byte)(c.V0 & 255u));
            mem.WriteU8(c.A2 + 37u, (byte)(c.V0 & 255u));
            c.V1 = mem.ReadU16(c.S1 + 130u);
            c.S0 = mem.ReadU16(c.S1 + 2u);
            c.V1 = c.V1 & 7u;
            c.V1 = c.V1 << 1;
            c.At = 2149056512u;
            c.At += c.V1;
            c.V0 = mem.ReadU16(c.At + 6016u);
            c.V0 = c.S0 + c.V0;
            c.A0 = c.V0 - 6u;
            c.V0 = c.V0 + 6u;
            mem.WriteU16(c.A2 + 32u, (ushort)(c.A0 & 65535u));
            mem.WriteU16(c.A2 + 8u, (ushort)(c.A0 & 65535u));
            mem.WriteU16(c.A2 + 44u, (ushort)(c.V0 & 65535u));
            mem.WriteU16(c.A2 + 20u, (ushort)(c.V0 & 65535u));
            c.S0 = mem.ReadU16(c.S1 + 6u);
            c.At = 2149056512u;
            c.At += c.V1;
            c.V1 = mem.ReadU16(c.At + 6032u);
            c.V0 = 128u;
            mem.WriteU8(c.A2 + 40u, (byte)(c.V0 & 255u));
            mem.WriteU8(c.A2 + 28u, (byte)(c.V0 & 255u));
            mem.WriteU8(c.A2 + 16u, (byte)(c.V0 & 255u));
            mem.WriteU8(c.A2 + 4u, (byte)(c.V0 & 255u));
            mem.WriteU8(c.A2 + 41u, (byte)(c.V0 & 255u));
            mem.WriteU8(c.A2 + 29u, (byte)(c.V0 & 255u));
            mem.WriteU8(c.A2 + 17u, (byte)(c.V0 & 255u));
            mem.WriteU8(c.A2 + 5u, (byte)(c.V0 & 255u));
            mem.WriteU8(c.A2 + 42u, (byte)(c.V0 & 255u));
            mem.WriteU8(c.A2 + 30u, (byte)(c.V0 & 255u));
            c.V1 = c.S0 + c.V1;
            c.A0 = c.V1 - 6u;
            c.V1 = c.V1 + 6u;
            mem.WriteU16(c.A2 + 22u, (ushort)(c.A0 & 65535u));
            mem.WriteU16(c.A2 + 10u, (ushort)(c.A0 & 65535u));
            mem.WriteU16(c.A2 + 46u, (ushort)(c.V1 & 65535u));
            mem.WriteU16(c.A2 + 34u, (ushort)(c.V1 & 65535u));
            mem.WriteU8(c.A2 + 18u, (byte)(c.V0 & 255u));
            mem.WriteU8(c.A2 + 6u, (byte)(c.V0 & 255u));
            c.V0 = 127u;
            mem.WriteU16(c.A2 + 38u, (ushort)(c.V0 & 65535u));
            c.V0 = 55u;
            mem.WriteU8(c.A2 + 19u, 0);
            mem.WriteU16(c.A2 + 50u, (ushort)(c.V0 & 65535u));
            goto func_80158100;
            // This is the shared tail. Only steps 0 and 1 blink the entity and may spawn a
            // sparkle; every step continues to the aging loop at func_801582bc.
            skip_1:;
            c.V0 = mem.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 < 2u ? 1u : 0;
            if (c.V0 == 0u)
            {
                goto func_801582bc;
            }
            c.A1 = 2147745792u;
            c.A1 = mem.ReadU16(c.A1 - 13928u);
            c.A0 = c.S1;
            c.RA = 2149269500u;
            BlinkItem_top(c, m);
            // The three link reads, with A3 going 2, 1 and 0, leave A2 on the fourth primitive of
            // the chain, where sparkle primitives begin.
            c.V0 = mem.ReadU32(c.S1 + 100u);
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 += 28652u;
            c.A2 = c.V1 + c.V0;
            do
            {
                Interrupts.Poll(c, m);
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 - 1u;
            } while ((int)c.A3 >= 0);
            // +128 is a cooldown. While it is nonzero it is decremented. At 0, up to four
            // primitives are scanned for +50 == 8, and the first one found is set up. With the
            // reset value 4, a spawn is tried every fifth frame.
            c.V0 = mem.ReadU16(c.S1 + 128u);
            if (c.V0 != 0u)
            {
                c.A3 = 0u;
                goto func_80158294;
            }
            c.A3 = 0u;
            c.V1 = 8u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A2 + 50u);
                if (c.V0 == c.V1)
                {
                    c.A3 = c.A3 + 1u;
                    goto func_80157bf8;
                }
                c.A3 = c.A3 + 1u;
                c.A2 = mem.ReadU32(c.A2);
                c.V0 = (int)c.A3 < 4 ? 1u : 0;
            } while (c.V0 != 0u);
            // Runs whether or not a free primitive was found. It resets the cooldown to 4 and
            // advances +130 so the next sparkle takes the next table offset.
            func_80158100:;
            c.V0 = mem.ReadU16(c.S1 + 130u);
            c.V1 = 4u;
            mem.WriteU16(c.S1 + 128u, (ushort)(c.V1 & 65535u));
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 130u, (ushort)(c.V0 & 65535u));
            goto func_801582bc;
            func_80158294:;
            c.V0 = mem.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S1 + 128u, (ushort)(c.V0 & 65535u));
            // Ages every sparkle primitive after the first three and skips those marked free with
            // +50 == 8.
            func_801582bc:;
            c.V0 = mem.ReadU32(c.S1 + 100u);
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 += 28652u;
            c.A2 = c.V1 + c.V0;
            do
            {
                Interrupts.Poll(c, m);
                c.A2 = mem.ReadU32(c.A2);
                c.A3 = c.A3 - 1u;
            } while ((int)c.A3 >= 0);
            if (c.A2 == 0u)
            {
                c.A3 = 8u;
            }
            else
            {
                c.A3 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.A2 + 50u);
                    if (c.V0 != c.A3)
                    {
                        // On three of every four ages, when (+19 & 3) != 0, the y fields +22 and
                        // +46 drop by 1 and +10 and +34 take their previous values. Otherwise the
                        // x fields shift inward instead.
                        c.V0 = mem.ReadU8(c.A2 + 19u);
                        c.V0 = c.V0 & 3u;
                        if (c.V0 != 0u)
                        {
                            c.V1 = mem.ReadU16(c.A2 + 22u);
                            c.A0 = mem.ReadU16(c.A2 + 46u);
                            c.V0 = c.V1 - 1u;
                            mem.WriteU16(c.A2 + 22u, (ushort)(c.V0 & 65535u));
                            c.V0 = c.A0 - 1u;
                            mem.WriteU16(c.A2 + 10u, (ushort)(c.V1 & 65535u));
                            mem.WriteU16(c.A2 + 46u, (ushort)(c.V0 & 65535u));
                            mem.WriteU16(c.A2 + 34u, (ushort)(c.A0 & 65535u));
                        }
                        else
                        {
                            c.V0 = mem.ReadU16(c.A2 + 46u);
                            c.V1 = mem.ReadU16(c.A2 + 32u);
                            c.A0 = mem.ReadU16(c.A2 + 44u);
                            c.V0 = c.V0 - 2u;
                            mem.WriteU16(c.A2 + 46u, (ushort)(c.V0 & 65535u));
                            mem.WriteU16(c.A2 + 34u, (ushort)(c.V0 & 65535u));
                            c.V0 = c.V1 + 1u;
                            mem.WriteU16(c.A2 + 32u, (ushort)(c.V0 & 65535u));
                            c.V0 = c.A0 - 1u;
                            mem.WriteU16(c.A2 + 8u, (ushort)(c.V1 & 65535u));
                            mem.WriteU16(c.A2 + 44u, (ushort)(c.V0 & 65535u));
                            mem.WriteU16(c.A2 + 20u, (ushort)(c.A0 & 65535u));
                        }
                        // Each colour byte falls by 6 and the age byte rises by 1. When the age
                        // reaches 17 the primitive is marked free again, so a sparkle starting at
                        // colour 128 ends at 26 after 17 frames.
                        c.V1 = mem.ReadU8(c.A2 + 40u);
                        c.A0 = mem.ReadU8(c.A2 + 41u);
                        c.V0 = mem.ReadU8(c.A2 + 19u);
                        c.V1 = c.V1 - 6u;
                        c.V0 = c.V0 + 1u;
                        mem.WriteU8(c.A2 + 19u, (byte)(c.V0 & 255u));
                        c.V0 = mem.ReadU8(c.A2 + 42u);
                        c.A1 = mem.ReadU8(c.A2 + 19u);
                        c.A0 = c.A0 - 6u;
                        mem.WriteU8(c.A2 + 40u, (byte)(c.V1 & 255u));
                        mem.WriteU8(c.A2 + 28u, (byte)(c.V1 & 255u));
                        mem.WriteU8(c.A2 + 16u, (byte)(c.V1 & 255u));
                        mem.WriteU8(c.A2 + 4u, (byte)(c.V1 & 255u));
                        mem.WriteU8(c.A2 + 41u, (byte)(c.A0 & 255u));
                        mem.WriteU8(c.A2 + 29u, (byte)(c.A0 & 255u));
                        mem.WriteU8(c.A2 + 17u, (byte)(c.A0 & 255u));
                        mem.WriteU8(c.A2 + 5u, (byte)(c.A0 & 255u));
                        c.V0 = c.V0 - 6u;
                        c.A1 = c.A1 < 17u ? 1u : 0;
                        mem.WriteU8(c.A2 + 42u, (byte)(c.V0 & 255u));
                        mem.WriteU8(c.A2 + 30u, (byte)(c.V0 & 255u));
                        mem.WriteU8(c.A2 + 18u, (byte)(c.V0 & 255u));
                        if (c.A1 != 0u)
                        {
                            mem.WriteU8(c.A2 + 6u, (byte)(c.V0 & 255u));
                        }
                        else
                        {
                            mem.WriteU8(c.A2 + 6u, (byte)(c.V0 & 255u));
                            mem.WriteU16(c.A2 + 50u, (ushort)(c.A3 & 65535u));
                        }
                    }
                    c.A2 = mem.ReadU32(c.A2);
                } while (c.A2 != 0u);
            }
            // Restores RA and S0..S5 from the slots written on entry and pops the 80-byte frame.
            epilogue_0:;
            c.RA = mem.ReadU32(c.SP + 72u);
            c.S5 = mem.ReadU32(c.SP + 68u);
            c.S4 = mem.ReadU32(c.SP + 64u);
            c.S3 = mem.ReadU32(c.SP + 60u);
            c.S2 = mem.ReadU32(c.SP + 56u);
            c.S1 = mem.ReadU32(c.SP + 52u);
            c.S0 = mem.ReadU32(c.SP + 48u);
            c.SP = c.SP + 80u;
            return;
            // This is the setup step for the entity held in S0. It sets bit 65536 and toggles bit
            // 134217728 in +52, and gives +48 a default of 96 when it is 0. That value becomes the
            // lifetime checked in func_80158454.
            func_80157ab4:;
            c.A0 = 2149056512u;
            c.A0 += 2464u;
            c.RA = 2149270372u;
            InitializeEntity_top(c, m);
            c.V1 = 65536u;
            c.V0 = mem.ReadU32(c.S0 + 52u);
            c.A0 = mem.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 | c.V1;
            c.V1 = 134217728u;
            c.V0 = c.V0 ^ c.V1;
            if (c.A0 != 0u)
            {
                mem.WriteU32(c.S0 + 52u, c.V0);
            }
            else
            {
                mem.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 96u;
                mem.WriteU16(c.S0 + 48u, (ushort)(c.V0 & 65535u));
            }
            // Makes the same allocator call as the S1 setup but with A1 = 3. A -1 result resets
            // the step to 0 and exits.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 3u;
            c.RA = 2149270436u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                mem.WriteU16(c.S0 + 44u, 0);
                goto func_801583e8;
            }
            c.V0 += c.A0;
            c.V0 = c.V0 << 2;
            c.V0 += c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 += 28652u;
            c.A1 = c.V0 + c.V1;
            // Keeps the primitive index in +100, sets bit 8388608, and marks every linked
            // primitive with +50 = 8.
            c.V0 = mem.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            mem.WriteU32(c.S0 + 100u, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0u)
            {
                mem.WriteU32(c.S0 + 52u, c.V0);
            }
            else
            {
                mem.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.A1 + 50u, (ushort)(c.V0 & 65535u));
                    c.A1 = mem.ReadU32(c.A1);
                } while (c.A1 != 0u);
            }
            // +124 points at a byte stream. Byte 0 goes to +128 and byte 1 goes to +130, and the
            // pointer moves past them, so the text loop in func_801580b8 starts at byte 2. These
            // two sizes drive the clear, the layout and the upload below.
            c.A0 = mem.ReadU32(c.S0 + 124u);
            c.V0 = mem.ReadU8(c.A0);
            mem.WriteU16(c.S0 + 128u, (ushort)(c.V0 & 65535u));
            c.V0 = mem.ReadU32(c.S0 + 124u);
            c.V1 = mem.ReadU8(c.A0 + 1u);
            c.V0 = c.V0 + 2u;
            mem.WriteU32(c.S0 + 124u, c.V0);
            mem.WriteU16(c.S0 + 130u, (ushort)(c.V1 & 65535u));
            goto func_801583e8;
            // Clears the rectangle x 0, y 384, width 64, height +130. It then lays out the
            // primitives around the entity position at +2 and +6 using half of +128 and half of
            // +130.
            func_80157d2c:;
            c.A0 = c.SP + 32u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 384u;
            mem.WriteU16(c.SP + 34u, (ushort)(c.V0 & 65535u));
            c.V0 = 64u;
            mem.WriteU16(c.SP + 32u, 0);
            mem.WriteU16(c.SP + 36u, (ushort)(c.V0 & 65535u));
            c.V0 = mem.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            mem.WriteU16(c.SP + 38u, (ushort)(c.V0 & 65535u));
            c.RA = 2149270632u;
            SoTN_main.ClearImage(c, m);
            c.V1 = mem.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 += 28652u;
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0u)
            {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                c.A0 = 128u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Worked example with +128 = 64, +130 = 16 and the entity at (100, 50). Prim 0
                    // gets corner (68, 42). Prims 1 and 2 span x 64 to 136, with all y at 38 for
                    // prim 1 and 62 for prim 2.
                    if (c.A2 != 0u)
                    {
                        c.V0 = 3u;
                    }
                    else
                    {
                        c.V0 = 3u;
                        c.V0 = 6u;
                        mem.WriteU8(c.A1 + 7u, (byte)(c.V0 & 255u));
                        c.V0 = 16u;
                        mem.WriteU16(c.A1 + 26u, (ushort)(c.V0 & 65535u));
                        c.V0 = mem.ReadU16(c.S0 + 128u);
                        c.V1 = mem.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        mem.WriteU16(c.A1 + 8u, (ushort)(c.V1 & 65535u));
                        c.V0 = mem.ReadU16(c.S0 + 130u);
                        c.V1 = mem.ReadU16(c.S0 + 6u);
                        mem.WriteU8(c.A1 + 12u, 0);
                        mem.WriteU8(c.A1 + 13u, (byte)(c.A0 & 255u));
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        mem.WriteU16(c.A1 + 10u, (ushort)(c.V1 & 65535u));
                        c.V0 = mem.ReadU8(c.S0 + 128u);
                        mem.WriteU8(c.A1 + 24u, (byte)(c.V0 & 255u));
                        c.V1 = mem.ReadU8(c.S0 + 130u);
                        c.V0 = 417u;
                        mem.WriteU16(c.A1 + 14u, (ushort)(c.V0 & 65535u));
                        c.V0 = 509u;
                        mem.WriteU16(c.A1 + 38u, (ushort)(c.V0 & 65535u));
                        c.V0 = 8u;
                        mem.WriteU16(c.A1 + 50u, (ushort)(c.V0 & 65535u));
                        mem.WriteU8(c.A1 + 25u, (byte)(c.V1 & 255u));
                        goto skip_12;
                    }
                    mem.WriteU8(c.A1 + 7u, (byte)(c.V0 & 255u));
                    c.V1 = mem.ReadU16(c.S0 + 128u);
                    c.V0 = mem.ReadU16(c.S0 + 2u);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4u;
                    mem.WriteU16(c.A1 + 32u, (ushort)(c.V0 & 65535u));
                    mem.WriteU16(c.A1 + 8u, (ushort)(c.V0 & 65535u));
                    c.V1 = mem.ReadU16(c.S0 + 128u);
                    c.V0 = mem.ReadU16(c.S0 + 2u);
                    mem.WriteU8(c.A1 + 40u, 0);
                    mem.WriteU8(c.A1 + 28u, 0);
                    mem.WriteU8(c.A1 + 16u, 0);
                    mem.WriteU8(c.A1 + 4u, 0);
                    mem.WriteU8(c.A1 + 41u, 0);
                    mem.WriteU8(c.A1 + 29u, 0);
                    mem.WriteU8(c.A1 + 17u, 0);
                    mem.WriteU8(c.A1 + 5u, 0);
                    mem.WriteU8(c.A1 + 42u, 0);
                    mem.WriteU8(c.A1 + 30u, 0);
                    mem.WriteU8(c.A1 + 18u, 0);
                    mem.WriteU8(c.A1 + 6u, 0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4u;
                    mem.WriteU16(c.A1 + 44u, (ushort)(c.V0 & 65535u));
                    mem.WriteU16(c.A1 + 20u, (ushort)(c.V0 & 65535u));
                    c.V0 = 1u;
                    if (c.A2 == c.V0)
                    {
                        c.V1 = mem.ReadU16(c.S0 + 130u);
                        c.V0 = mem.ReadU16(c.S0 + 6u);
                        mem.WriteU8(c.A1 + 42u, (byte)(c.A0 & 255u));
                        mem.WriteU8(c.A1 + 30u, (byte)(c.A0 & 255u));
                        mem.WriteU8(c.A1 + 18u, (byte)(c.A0 & 255u));
                        mem.WriteU8(c.A1 + 6u, (byte)(c.A0 & 255u));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                    }
                    else
                    {
                        c.V1 = mem.ReadU16(c.S0 + 130u);
                        c.V0 = mem.ReadU16(c.S0 + 6u);
                        mem.WriteU8(c.A1 + 41u, (byte)(c.A0 & 255u));
                        mem.WriteU8(c.A1 + 29u, (byte)(c.A0 & 255u));
                        mem.WriteU8(c.A1 + 17u, (byte)(c.A0 & 255u));
                        mem.WriteU8(c.A1 + 5u, (byte)(c.A0 & 255u));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4u;
                    }
                    mem.WriteU16(c.A1 + 46u, (ushort)(c.V0 & 65535u));
                    mem.WriteU16(c.A1 + 34u, (ushort)(c.V0 & 65535u));
                    mem.WriteU16(c.A1 + 22u, (ushort)(c.V0 & 65535u));
                    mem.WriteU16(c.A1 + 10u, (ushort)(c.V0 & 65535u));
                    c.V0 = 508u;
                    mem.WriteU16(c.A1 + 38u, (ushort)(c.V0 & 65535u));
                    c.V0 = 17u;
                    mem.WriteU16(c.A1 + 50u, (ushort)(c.V0 & 65535u));
                    skip_12:;
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.A1 == 0u)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // Advances the step through the store at func_80158230.
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            goto func_80158230;
            // Zeroes (+128 / 2) * +130 bytes of the buffer, recomputing the product each pass. For
            // 64 by 16 that is 512 bytes, and a product of 0 or less clears nothing.
            func_801580b8:;
            c.V0 = mem.ReadU16(c.S0 + 128u);
            c.V1 = mem.ReadU16(c.S0 + 130u);
            c.V0 = c.V0 >> 1;
            long result_1 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)result_1;
            c.HI = (uint)(result_1 >> 32);
            c.S2 = 2148007936u;
            c.S2 -= 4124u;
            c.S1 = c.S2;
            c.A0 = mem.ReadU32(c.S0 + 124u);
            c.A2 = 0u;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0)
            {
                mem.WriteU16(c.SP + 40u, (ushort)(0 & 65535u));
            }
            else
            {
                mem.WriteU16(c.SP + 40u, (ushort)(0 & 65535u));
                while (true)
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU8(c.S1, 0);
                    c.V0 = mem.ReadU16(c.S0 + 128u);
                    c.V1 = mem.ReadU16(c.S0 + 130u);
                    c.V0 = c.V0 >> 1;
                    long result_2 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)result_2;
                    c.HI = (uint)(result_2 >> 32);
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.LO;
                    c.V0 = (int)c.A2 < (int)c.V0 ? 1u : 0;
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 1u;
                }
                c.S1 = c.S1 + 1u;
                c.S1 = c.S2;
            }
            // Byte 0 ends the text and byte 1 is a line break. The line break resets the pen at
            // SP+40 and moves the target to buffer + +128 * 8, which is 512 for a width of 64. Any
            // other byte is drawn by BlitChar with row width +128 / 2 in A3.
            c.S3 = 1u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0);
                if (c.V0 == 0u)
                {
                    c.A1 = 0u;
                    break;
                }
                c.A1 = 0u;
                if (c.V0 != c.S3)
                {
                    c.A1 = c.SP + 40u;
                }
                else
                {
                    c.A1 = c.SP + 40u;
                    c.V0 = mem.ReadU16(c.S0 + 128u);
                    c.A0 = c.A0 + 1u;
                    mem.WriteU16(c.SP + 40u, (ushort)(0 & 65535u));
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                c.A3 = mem.ReadU16(c.S0 + 128u);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 2149271220u;
                BlitChar_top(c, m);
                c.A0 = c.V0;
            }
            // Uploads the buffer with LoadTPage using stack arguments 384, +128 and +130. It then
            // clears +134 and advances the step.
            c.A0 = c.S2;
            c.V0 = 384u;
            mem.WriteU32(c.SP + 16u, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 128u);
            c.A2 = 0u;
            mem.WriteU32(c.SP + 20u, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            mem.WriteU32(c.SP + 24u, c.V0);
            c.RA = 2149271268u;
            SoTN_main.LoadTPage(c, m);
            goto func_80158308;
            // Counts frames in +134 and grows the box. The first primitive's +46/+34 become its
            // +10 plus (+130 + 8) * count / 8, and the others' +22/+10 become their +34 minus the
            // same amount. For +130 = 16 and count 3, that is 24 * 3 / 8 = 9. Each frame also
            // lowers one colour byte pair by 16.
            func_80158164:;
            c.V0 = mem.ReadU16(c.S0 + 134u);
            c.V1 = mem.ReadU32(c.S0 + 100u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 134u, (ushort)(c.V0 & 65535u));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At += c.V0;
            c.A1 = mem.ReadU32(c.At + 28652u);
            if (c.A1 == 0u)
            {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.A2 == 0u)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 130u);
                        c.V1 = mem.ReadU16(c.S0 + 134u);
                        c.V0 += 8u;
                        long result_3 = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)result_3;
                        c.HI = (uint)(result_3 >> 32);
                        c.V0 = c.LO;
                        // Adding 7 before the arithmetic shift makes a negative product round
                        // toward zero, like a signed division by 8.
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = mem.ReadU16(c.A1 + 10u);
                        c.A0 = mem.ReadU8(c.A1 + 18u);
                        c.V1 = c.V1 + c.V0;
                        c.A0 -= 16u;
                        mem.WriteU16(c.A1 + 46u, (ushort)(c.V1 & 65535u));
                        mem.WriteU16(c.A1 + 34u, (ushort)(c.V1 & 65535u));
                        mem.WriteU8(c.A1 + 18u, (byte)(c.A0 & 255u));
                        mem.WriteU8(c.A1 + 6u, (byte)(c.A0 & 255u));
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.S0 + 130u);
                        c.V1 = mem.ReadU16(c.S0 + 134u);
                        c.V0 += 8u;
                        long result_4 = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)result_4;
                        c.HI = (uint)(result_4 >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = mem.ReadU16(c.A1 + 34u);
                        c.A0 = mem.ReadU8(c.A1 + 41u);
                        c.V1 = c.V1 - c.V0;
                        c.A0 -= 16u;
                        mem.WriteU16(c.A1 + 22u, (ushort)(c.V1 & 65535u));
                        mem.WriteU16(c.A1 + 10u, (ushort)(c.V1 & 65535u));
                        mem.WriteU8(c.A1 + 41u, (byte)(c.A0 & 255u));
                        mem.WriteU8(c.A1 + 29u, (byte)(c.A0 & 255u));
                    }
                    c.A1 = mem.ReadU32(c.A1);
                    if (c.A1 == 0u)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // Exits until the count reaches 8, then falls into the reset-and-advance code.
            c.V1 = mem.ReadU16(c.S0 + 134u);
            c.V0 = 8u;
            if (c.V1 != c.V0)
            {
                goto func_801583e8;
            }
            func_80158308:;
            c.V0 = mem.ReadU16(c.S0 + 44u);
            mem.WriteU16(c.S0 + 134u, 0);
            c.V0 = c.V0 + 1u;
            func_80158230:;
            mem.WriteU16(c.S0 + 44u, (ushort)(c.V0 & 65535u));
            goto func_801583e8;
            // Clears +50 of the indexed primitive, whose address is the base plus 50. It counts
            // frames in +134 and destroys the entity once the count exceeds +48: the 97th frame
            // for the default 96.
            func_80158454:;
            c.V1 = mem.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At += c.V0;
            mem.WriteU16(c.At + 28702u, 0);
            c.V0 = mem.ReadU16(c.S0 + 134u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 134u, (ushort)(c.V0 & 65535u));
            c.V1 = mem.ReadU16(c.S0 + 134u);
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 < c.V1 ? 1u : 0;
            if (c.V0 != 0u)
            {
                c.A0 = c.S0;
                c.RA = 2149271624u;
                DestroyEntity_top(c, m);
            }
            // This exit for the S0 entity restores RA and four saved registers from the 56..72
            // slots, so S1 is restored from the slot at 60.
            func_801583e8:;
            c.RA = mem.ReadU32(c.SP + 72u);
            c.S3 = mem.ReadU32(c.SP + 68u);
            c.S2 = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 80u;
        }
    }
}
