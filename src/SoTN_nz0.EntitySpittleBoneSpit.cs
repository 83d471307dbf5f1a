/*
 * Two per-frame entity handlers that each take an entity address in A0, keep it in a saved
 * register, and move the entity through a step number held as a halfword at offset 44. The first
 * method looks up its step in a five-entry table of code addresses. Over successive calls it
 * initializes the entity, follows the record addressed by its +132 word, moves and probes until
 * the probe reports nonzero, then attaches a linked list of nodes and moves them for 48 frames
 * before destroying itself. The second method sets up its entity and a node list at step 0, spawns
 * children at intervals at step 1, spawns 9 and then 96 children at step 2, and at step 255 prints
 * a value and changes a counter from bits of a halfword at a fixed address. Both methods spill
 * saved registers into a frame on the emulated stack and restore them before returning. Both load
 * argument registers just before each helper or function-pointer call, because every call reads
 * its arguments from the shared CpuContext.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_nz0
    {
        /// <summary>
        /// Runs one frame of the entity whose address arrives in A0. S1 keeps that address for the
        /// whole call, and progress from one call to the next lives only in the entity's fields,
        /// above all the step at +44. A step of 5 or more does nothing except restore registers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySpittleBoneSpit(CpuContext c, IMemory m)
        {
            // The IMemory is cast to PSMemory for typed reads and writes, so any other
            // implementation makes this cast throw.
            PSMemory a = (PSMemory)m;
            // Reserves 96 bytes of emulated stack. S0, S1 and RA are spilled at SP+80..88, SP+32
            // is the probe result word, SP+16..24 carry extra call arguments and SP+72..79 is
            // scratch for 32-bit sums.
            c.SP = c.SP - 96u;
            a.WriteU32(c.SP + 84u, c.S1);
            // The entity address moves to S1 because A0 is reloaded as an argument before every
            // call below.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 88u, c.RA);
            a.WriteU32(c.SP + 80u, c.S0);
            c.V1 = a.ReadU16(c.S1 + 44u);
            // The compare is unsigned, so only steps 0..4 reach the handler table.
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // Handler table entries are 4 bytes starting at 0x801B08B4. Step 3, for example,
                // reads the word at 0x801B08C0, and the switch matches that word against the five
                // known handler addresses.
                c.At = 0x801B0000;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 2228u);
                switch (c.V0)
                {
                    // First handler: initializes the entity from the data at 0x80180CB8, then
                    // clears the counter at +130 and the halfwords at +26 and +28 that the next
                    // handler updates.
                    case 0x801C6CAC:
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 3256u;
                        c.RA = 0x801C6CBC;
                        InitializeEntity_nz0(c, m);
                        a.WriteU16(c.S1 + 130u, (ushort)0);
                        a.WriteU16(c.S1 + 26u, (ushort)0);
                        a.WriteU16(c.S1 + 28u, (ushort)0);
                        break;
                    // Second handler: reads the record addressed by the word at +132. If the low
                    // 12 bits of that record's +30 differ from 0x800, it sets +28 to 0x140 and +26
                    // to 0x100 and advances the step at once. Otherwise it follows the record for
                    // this frame.
                    case 0x801C6CCC:
                        c.A0 = a.ReadU32(c.S1 + 132u);
                        c.V0 = a.ReadU16(c.A0 + 30u);
                        c.V1 = 0x800u;
                        c.V0 = c.V0 & 0xFFFu;
                        if (c.V0 != c.V1)
                        {
                            c.V0 = 0x140u;
                            a.WriteU16(c.S1 + 28u, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S1 + 44u);
                            c.V1 = 0x100u;
                            a.WriteU16(c.S1 + 26u, (ushort)c.V1);
                            c.V0 = c.V0 + 1u;
                            a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                            break;
                        }
                        c.V0 = 0x140u;
                        // Following path: +2 is set to the record's +2 minus 3 when the record's
                        // +20 is nonzero and plus 3 when it is zero, and +6 is set to the record's
                        // +6 plus 27.
                        c.V0 = a.ReadU16(c.A0 + 20u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = a.ReadU16(c.A0 + 2u);
                            c.V0 = c.V0 - 3u;
                        }
                        else
                        {
                            c.V0 = a.ReadU16(c.A0 + 2u);
                            c.V0 = c.V0 + 3u;
                        }
                        a.WriteU16(c.S1 + 2u, (ushort)c.V0);
                        // Each frame on this path, +26 grows by 16 and +28 by 20.
                        c.V1 = a.ReadU16(c.S1 + 26u);
                        c.V0 = a.ReadU16(c.A0 + 6u);
                        c.V1 = c.V1 + 16u;
                        a.WriteU16(c.S1 + 26u, (ushort)c.V1);
                        c.V1 = a.ReadU16(c.S1 + 28u);
                        c.V0 = c.V0 + 27u;
                        a.WriteU16(c.S1 + 6u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S1 + 130u);
                        c.V1 = c.V1 + 20u;
                        // The counter at +130 is incremented, then compared as a signed 16-bit
                        // value. Values 1 through 16 keep the step, so on the 17th frame the
                        // counter goes back to 0 and the step advances.
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S1 + 130u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            a.WriteU16(c.S1 + 28u, (ushort)c.V1);
                            break;
                        }
                        a.WriteU16(c.S1 + 28u, (ushort)c.V1);
                        c.V0 = a.ReadU16(c.S1 + 44u);
                        a.WriteU16(c.S1 + 130u, (ushort)0);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                        break;
                    // Third handler: animates with the frame data at 0x80182534, moves the entity
                    // and adds 4096 to the word at +12. It then calls the function pointer stored
                    // at 0x8003C7BC with the sign-extended +2 and +6, SP+32 in A2 and 0 in A3.
                    case 0x801C6D74:
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 9524u;
                        c.A1 = c.S1;
                        c.RA = 0x801C6D84;
                        AnimateEntity_nz0(c, m);
                        c.RA = 0x801C6D8C;
                        MoveEntity_nz0(c, m);
                        c.A2 = c.SP + 32u;
                        c.A0 = (uint)(short)a.ReadU16(c.S1 + 2u);
                        c.V0 = a.ReadU32(c.S1 + 12u);
                        c.A1 = (uint)(short)a.ReadU16(c.S1 + 6u);
                        c.V0 = c.V0 + 4096u;
                        a.WriteU32(c.S1 + 12u, c.V0);
                        c.V0 = 0x80040000;
                        c.V0 = a.ReadU32(c.V0 - 14404u);
                        c.A3 = 0u;
                        c.RA = 0x801C6DB8;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = a.ReadU32(c.SP + 32u);
                        // A zero word at SP+32 leaves the step unchanged, so the entity keeps
                        // moving and probing every frame until a nonzero result.
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        // On a nonzero result, PlaySfxPositional_nz0 is called with 0x73C. The
                        // spawner then gets A0 = entity, A1 = 1, A2 = 2, A3 = 0, and its fifth to
                        // seventh arguments 0, 5 and 0 at SP+16, SP+20 and SP+24, where MIPS calls
                        // place arguments after the four register ones.
                        c.A0 = 0x73Cu;
                        c.RA = 0x801C6DD0;
                        PlaySfxPositional_nz0(c, m);
                        c.A0 = c.S1;
                        c.A1 = 1u;
                        c.A2 = 2u;
                        c.A3 = 0u;
                        c.V0 = 5u;
                        a.WriteU32(c.SP + 16u, 0u);
                        a.WriteU32(c.SP + 20u, c.V0);
                        a.WriteU32(c.SP + 24u, 0u);
                        c.RA = 0x801C6DF4;
                        EntityExplosionVariantsSpawner_nz0(c, m);
                        // Clears +86 and +60 and advances to the fourth handler.
                        c.V0 = a.ReadU16(c.S1 + 44u);
                        a.WriteU16(c.S1 + 86u, (ushort)0);
                        a.WriteU16(c.S1 + 60u, (ushort)0);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                        break;
                    // Fourth handler: calls the function pointer at 0x8003C7B8 with A0 = 1 and A1
                    // = 9. The low 16 bits of V0 are sign-extended, and -1 sends the entity to
                    // DestroyEntity_nz0 instead of building nodes.
                    case 0x801C6E04:
                        c.A0 = 1u;
                        c.V0 = 0x80040000;
                        c.V0 = a.ReadU32(c.V0 - 14408u);
                        c.A1 = 9u;
                        c.RA = 0x801C6E1C;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.A0 = (uint)((int)c.V0 >> 16);
                        c.V0 = 0xFFFFFFFFu;
                        if (c.A0 == c.V0)
                        {
                            c.V0 = c.A0 << 1;
                            c.A0 = c.S1;
                            c.RA = 0x801C7030;
                            DestroyEntity_nz0(c, m);
                            break;
                        }
                        // Computes index times 52 with shifts and adds, ((i*2 + i)*4 + i)*4. Index
                        // 3 gives (9*4 + 3)*4 = 156, so S0 is 0x80086FEC plus 156: the first node
                        // of a list linked through the word at each node's offset 0.
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000;
                        c.V1 = c.V1 + 28652u;
                        c.S0 = c.V0 + c.V1;
                        // The index is stored at +100 and the node address at +132, replacing the
                        // record address the second handler read there. Bit 0x800000 is set in the
                        // word at +52 on both branches.
                        c.V0 = a.ReadU32(c.S1 + 52u);
                        c.V1 = 0x800000u;
                        a.WriteU32(c.S1 + 100u, c.A0);
                        a.WriteU32(c.S1 + 132u, c.S0);
                        c.V0 = c.V0 | c.V1;
                        if (c.S0 == 0u)
                        {
                            a.WriteU32(c.S1 + 52u, c.V0);
                        }
                        else
                        {
                            a.WriteU32(c.S1 + 52u, c.V0);
                            // Constants written to every node: bytes 1 and 2 at +12 and +13, bytes
                            // 32, 32 and 192 at +4..+6, and 51 at +50. Each node also copies the
                            // entity's +2, +6 and +36 to its +8, +10 and +38.
                            c.T0 = 1u;
                            c.A3 = 2u;
                            c.A0 = 32u;
                            c.A2 = 192u;
                            c.A1 = 51u;
                            c.V1 = 0u;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                a.WriteU8(c.S0 + 12u, (byte)c.T0);
                                a.WriteU8(c.S0 + 13u, (byte)c.A3);
                                c.V0 = a.ReadU16(c.S1 + 2u);
                                a.WriteU16(c.S0 + 8u, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.S1 + 6u);
                                a.WriteU8(c.S0 + 4u, (byte)c.A0);
                                a.WriteU8(c.S0 + 5u, (byte)c.A0);
                                a.WriteU8(c.S0 + 6u, (byte)c.A2);
                                a.WriteU16(c.S0 + 10u, (ushort)c.V0);
                                c.At = 0x80180000;
                                // V1 grows by 8 per node, so node k takes its +32 and +44 words
                                // from 0x8018253C + 8k and 0x80182540 + 8k. The fifth handler adds
                                // these to the node each frame.
                                c.At = c.At + c.V1;
                                c.V0 = a.ReadU32(c.At + 9532u);
                                a.WriteU32(c.S0 + 32u, c.V0);
                                c.At = 0x80180000;
                                c.At = c.At + c.V1;
                                c.V0 = a.ReadU32(c.At + 9536u);
                                a.WriteU32(c.S0 + 44u, c.V0);
                                c.V0 = a.ReadU16(c.S1 + 36u);
                                a.WriteU16(c.S0 + 50u, (ushort)c.A1);
                                a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                                // Follows the link word at node offset 0; a zero link ends the
                                // list.
                                c.S0 = a.ReadU32(c.S0);
                                if (c.S0 == 0u)
                                {
                                    break;
                                }
                                c.V1 = c.V1 + 8u;
                            }
                            c.V1 = c.V1 + 8u;
                        }
                        // Sets +130 to 0x30, the number of calls the fifth handler makes before
                        // the entity is destroyed.
                        c.V0 = a.ReadU16(c.S1 + 44u);
                        c.V1 = 0x30u;
                        a.WriteU16(c.S1 + 130u, (ushort)c.V1);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                        break;
                    // Fifth handler: +28 drops by 20 per frame and is clamped at 0 once it turns
                    // negative as a signed 16-bit value. For example, 30 becomes 10 and then 0,
                    // not -10.
                    case 0x801C6F04:
                        c.V0 = a.ReadU16(c.S1 + 28u);
                        c.V0 = c.V0 - 20u;
                        a.WriteU16(c.S1 + 28u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if ((int)c.V0 < 0)
                        {
                            a.WriteU16(c.S1 + 28u, (ushort)0);
                        }
                        c.S0 = a.ReadU32(c.S1 + 132u);
                        if (c.S0 != 0u)
                        {
                            // For each node, halfwords +8/+20 and +10/+22 are copied to
                            // SP+74/SP+72 and SP+78/SP+76. Read back as little-endian words, each
                            // pair has +8 or +10 as the upper half, so adding the node words at
                            // +32 and +44 carries from the lower halfword into the upper one.
                            do
                            {
                                Interrupts.Poll(c, m);
                                c.V0 = a.ReadU16(c.S0 + 8u);
                                a.WriteU16(c.SP + 74u, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.S0 + 20u);
                                a.WriteU16(c.SP + 72u, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.S0 + 10u);
                                a.WriteU16(c.SP + 78u, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.S0 + 22u);
                                a.WriteU16(c.SP + 76u, (ushort)c.V0);
                                c.V0 = a.ReadU32(c.SP + 72u);
                                c.V1 = a.ReadU32(c.S0 + 32u);
                                c.V0 = c.V0 + c.V1;
                                a.WriteU32(c.SP + 72u, c.V0);
                                c.V0 = a.ReadU32(c.SP + 76u);
                                c.V1 = a.ReadU32(c.S0 + 44u);
                                c.A0 = a.ReadU16(c.SP + 74u);
                                c.V0 = c.V0 + c.V1;
                                a.WriteU32(c.SP + 76u, c.V0);
                                a.WriteU16(c.S0 + 8u, (ushort)c.A0);
                                c.V0 = a.ReadU16(c.SP + 72u);
                                a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.SP + 78u);
                                a.WriteU16(c.S0 + 10u, (ushort)c.V0);
                                // 6144 is added to +44 only after +44 was applied to the position,
                                // so the change shows up in next frame's move. A probe at the
                                // node's +8 and its +10 plus 16 runs only while +44 is positive as
                                // a signed word, and a nonzero result sets the node's +50 to 8.
                                c.V0 = a.ReadU32(c.S0 + 44u);
                                c.V1 = a.ReadU16(c.SP + 76u);
                                c.V0 = c.V0 + 6144u;
                                a.WriteU32(c.S0 + 44u, c.V0);
                                if ((int)c.V0 <= 0)
                                {
                                    a.WriteU16(c.S0 + 22u, (ushort)c.V1);
                                }
                                else
                                {
                                    a.WriteU16(c.S0 + 22u, (ushort)c.V1);
                                    c.A2 = c.SP + 32u;
                                    c.A3 = 0u;
                                    c.A1 = a.ReadU16(c.S0 + 10u);
                                    c.A0 = (uint)(short)a.ReadU16(c.S0 + 8u);
                                    c.V0 = 0x80040000;
                                    c.V0 = a.ReadU32(c.V0 - 14404u);
                                    c.A1 = c.A1 + 16u;
                                    c.A1 = c.A1 << 16;
                                    c.A1 = (uint)((int)c.A1 >> 16);
                                    c.RA = 0x801C6FE8;
                                    Dispatcher.Call(c, m, c.V0);
                                    c.V0 = a.ReadU32(c.SP + 32u);
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = 8u;
                                    }
                                    else
                                    {
                                        c.V0 = 8u;
                                        a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                    }
                                }
                                c.S0 = a.ReadU32(c.S0);
                            } while (c.S0 != 0u);
                        }
                        // Counts +130 down from the 0x30 set by the fourth handler. When its low
                        // 16 bits reach zero, after 48 calls in this step, the entity is
                        // destroyed.
                        c.V0 = a.ReadU16(c.S1 + 130u);
                        c.V0 = c.V0 - 1u;
                        a.WriteU16(c.S1 + 130u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if (c.V0 != 0u)
                        {
                            break;
                        }
                        c.A0 = c.S1;
                        c.RA = 0x801C7030;
                        DestroyEntity_nz0(c, m);
                        break;
                    // A table word not among the five handler addresses is called through the
                    // dispatcher, and the method returns at once without the register restore
                    // below.
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            // Every break above lands here: restores S0, S1 and RA and releases the 96-byte frame.
            c.RA = a.ReadU32(c.SP + 88u);
            c.S1 = a.ReadU32(c.SP + 84u);
            c.S0 = a.ReadU32(c.SP + 80u);
            c.SP = c.SP + 96u;
        }

        /// <summary>
        /// Runs one frame of the entity passed in A0, kept in S2, branching on the step at +44.
        /// Step 0 sets it up, 1 spawns children over time, 2 spawns 9 and then 96 children, and 255
        /// prints and adjusts a value. Any other step does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySubWeaponContainer(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // 144-byte frame for S0–S5 and RA. S3, S4 and S5 hold loop pointers and counters in
            // step 2 and must keep their values across the calls made inside those loops.
            c.SP = c.SP - 144u;
            a.WriteU32(c.SP + 120u, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 136u, c.RA);
            a.WriteU32(c.SP + 132u, c.S5);
            a.WriteU32(c.SP + 128u, c.S4);
            a.WriteU32(c.SP + 124u, c.S3);
            a.WriteU32(c.SP + 116u, c.S1);
            a.WriteU32(c.SP + 112u, c.S0);
            c.V1 = a.ReadU16(c.S2 + 44u);
            c.V0 = 0x1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                // Step 1: a child is spawned only when the low 4 bits of the word at 0x8003C998
                // are zero.
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 13928u);
                c.V0 = c.V0 & 0xFu;
                if (c.V0 == 0u)
                {
                    // AllocEntity_nz0 is called with A0 = 0x8007D858 and A1 = 6016 bytes beyond
                    // it. A zero return skips the spawn for this frame.
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 0x801C7218;
                    AllocEntity_nz0(c, m);
                    c.S1 = c.V0;
                    if (c.S1 == 0u)
                    {
                        c.A0 = 0x3Cu;
                    }
                    else
                    {
                        // The routine at 0x801BBBC0 is called with 0x3C, the container in A1 and
                        // the new child in A2, before the child's fields are adjusted.
                        c.A0 = 0x3Cu;
                        c.A1 = c.S2;
                        c.A2 = c.S1;
                        c.RA = 0x801C7230;
                        Dispatcher.Call(c, m, 0x801BBBC0);
                        c.RA = 0x801C7238;
                        Random_nz0(c, m);
                        // Random & 0x18 is 0, 8, 16 or 24, so S0 is -12, -4, 4 or 12. S0 is added
                        // to the child's +2, and the child's +6 is lowered by 30.
                        c.V0 = c.V0 & 0x18u;
                        c.S0 = c.V0 - 12u;
                        c.V0 = a.ReadU16(c.S1 + 2u);
                        c.V1 = a.ReadU16(c.S1 + 6u);
                        c.V0 = c.V0 + c.S0;
                        c.V1 = c.V1 - 30u;
                        a.WriteU16(c.S1 + 2u, (ushort)c.V0);
                        a.WriteU16(c.S1 + 6u, (ushort)c.V1);
                        c.RA = 0x801C725C;
                        Random_nz0(c, m);
                        // The child's +48 gets Random & 3. A 0 stays only when the offset is -4 or
                        // 4 (|S0| < 9); with -12 or 12 it becomes 1.
                        c.V0 = c.V0 & 0x3u;
                        a.WriteU16(c.S1 + 48u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S1 + 48u);
                        if (c.V0 == 0u)
                        {
                            if ((int)c.S0 >= 0)
                            {
                                c.V0 = c.S0;
                            }
                            else
                            {
                                c.V0 = c.S0;
                                c.V0 = 0u - c.V0;
                            }
                            c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
                            if (c.V0 != 0u)
                            {
                                c.V0 = 0x1u;
                            }
                            else
                            {
                                c.V0 = 0x1u;
                                a.WriteU16(c.S1 + 48u, (ushort)c.V0);
                            }
                        }
                        // The child's +36 is one less than the container's +36.
                        c.V0 = a.ReadU16(c.S2 + 36u);
                        c.V0 = c.V0 - 1u;
                        a.WriteU16(c.S1 + 36u, (ushort)c.V0);
                    }
                }
                // The step advances once the byte at +72 is nonzero, whether or not a child was
                // spawned this frame.
                c.V0 = a.ReadU8(c.S2 + 72u);
                if (c.V0 != 0u)
                {
                    c.V0 = a.ReadU16(c.S2 + 44u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S2 + 44u, (ushort)c.V0);
                }
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    // Step 0: initializes from 0x80180CE8, writes fixed fields and adds +48 to
                    // +22. It then calls the routine at 0x801BBBC0 with 0x3D, the container in A1
                    // and the block starting at +188 in A2.
                    if (c.V1 == 0u)
                    {
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 3304u;
                        c.RA = 0x801C70C0;
                        InitializeEntity_nz0(c, m);
                        c.A0 = 0x3Du;
                        c.A1 = c.S2;
                        c.A2 = c.S2 + 188u;
                        c.V1 = a.ReadU16(c.S2 + 22u);
                        c.A3 = a.ReadU16(c.S2 + 48u);
                        c.V0 = 0x10u;
                        a.WriteU8(c.S2 + 24u, (byte)c.V0);
                        c.V0 = 0x1u;
                        a.WriteU16(c.S2 + 86u, (ushort)c.V0);
                        c.V0 = 0x70u;
                        a.WriteU16(c.S2 + 36u, (ushort)c.V0);
                        c.V0 = 0xEu;
                        a.WriteU8(c.S2 + 70u, (byte)c.V0);
                        c.V0 = 0x20u;
                        a.WriteU8(c.S2 + 71u, (byte)c.V0);
                        // 0xFFFFFFC8 stored as a halfword is 0xFFC8, which is -56.
                        c.V0 = 0xFFFFFFC8u;
                        a.WriteU16(c.S2 + 18u, (ushort)c.V0);
                        c.V0 = 0x2u;
                        a.WriteU16(c.S2 + 16u, (ushort)0);
                        a.WriteU16(c.S2 + 60u, (ushort)c.V0);
                        c.V1 = c.V1 + c.A3;
                        a.WriteU16(c.S2 + 22u, (ushort)c.V1);
                        c.RA = 0x801C711C;
                        Dispatcher.Call(c, m, 0x801BBBC0);
                        // +194, +224 and +236 are offsets 6, 36 and 48 inside the block at +188.
                        // Its +6 drops by 72, its +36 becomes the container's +36 minus 2, and its
                        // +48 comes from the table at 0x801825CC indexed by the container's +48
                        // times 4. A0 = 4 set here and A1 = 2 are the arguments for the call
                        // through 0x8003C7B8.
                        c.A0 = 0x4u;
                        c.V0 = a.ReadU16(c.S2 + 194u);
                        c.V1 = a.ReadU16(c.S2 + 48u);
                        c.V0 = c.V0 - 72u;
                        c.V1 = c.V1 << 2;
                        a.WriteU16(c.S2 + 194u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S2 + 36u);
                        c.At = 0x80180000;
                        c.At = c.At + c.V1;
                        c.V1 = a.ReadU16(c.At + 9676u);
                        c.V0 = c.V0 - 2u;
                        a.WriteU16(c.S2 + 224u, (ushort)c.V0);
                        a.WriteU16(c.S2 + 236u, (ushort)c.V1);
                        c.V0 = 0x80040000;
                        c.V0 = a.ReadU32(c.V0 - 14408u);
                        c.A1 = 0x2u;
                        c.RA = 0x801C7164;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.A1 = (uint)((int)c.V0 >> 16);
                        c.V0 = 0xFFFFFFFFu;
                        // As in EntitySpittleBoneSpit, -1 destroys the entity. Otherwise the index
                        // times 52 plus 0x80086FEC is the first node, stored here at +124 with the
                        // index at +100, and bit 0x800000 is set in +52.
                        if (c.A1 != c.V0)
                        {
                            c.V0 = c.A1 << 1;
                            c.V0 = c.V0 + c.A1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.A1;
                            c.V0 = c.V0 << 2;
                            c.V1 = 0x80080000;
                            c.V1 = c.V1 + 28652u;
                            c.A0 = c.V0 + c.V1;
                            c.V0 = a.ReadU32(c.S2 + 52u);
                            c.V1 = 0x800000u;
                            a.WriteU32(c.S2 + 100u, c.A1);
                            a.WriteU32(c.S2 + 124u, c.A0);
                            c.V0 = c.V0 | c.V1;
                            if (c.A0 == 0u)
                            {
                                a.WriteU32(c.S2 + 52u, c.V0);
                            }
                            else
                            {
                                a.WriteU32(c.S2 + 52u, c.V0);
                                // Each node gets 8 at +50, and its +38 gets the container's +36
                                // plus 0xFFFF, which as a halfword is one less: 0x70 gives 0x6F.
                                c.A1 = 0xFFFFu;
                                c.V1 = 0x8u;
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    c.V0 = a.ReadU16(c.S2 + 36u);
                                    a.WriteU16(c.A0 + 50u, (ushort)c.V1);
                                    c.V0 = c.V0 + c.A1;
                                    a.WriteU16(c.A0 + 38u, (ushort)c.V0);
                                    c.A0 = a.ReadU32(c.A0);
                                } while (c.A0 != 0u);
                            }
                        }
                        else
                        {
                            c.V0 = c.A1 << 1;
                            c.A0 = c.S2;
                            c.RA = 0x801C7180;
                            DestroyEntity_nz0(c, m);
                        }
                    }
                }
                else
                {
                    c.V0 = 0x2u;
                    if (c.V1 == c.V0)
                    {
                        // Step 2: the index saved at +100 is passed to the function pointer at
                        // 0x8003C7B4. Bit 0x800000 is then cleared from +52 with mask 0xFF7FFFFF,
                        // and the pointer at 0x8003C7DC is called with 0x632.
                        c.V0 = 0xFFu;
                        c.S3 = 0x80180000;
                        c.S3 = c.S3 + 9604u;
                        c.S4 = 0u;
                        c.S5 = 0x80080000;
                        c.S5 = c.S5 - 10152u;
                        c.A0 = a.ReadU32(c.S2 + 100u);
                        c.V0 = 0x80040000;
                        c.V0 = a.ReadU32(c.V0 - 14412u);
                        c.S0 = c.S3 + 6u;
                        c.RA = 0x801C72E8;
                        Dispatcher.Call(c, m, c.V0);
                        c.V1 = 0xFF7F0000u;
                        c.V0 = a.ReadU32(c.S2 + 52u);
                        c.V1 = c.V1 | 0xFFFFu;
                        c.V0 = c.V0 & c.V1;
                        a.WriteU32(c.S2 + 52u, c.V0);
                        c.V0 = 0x80040000;
                        c.V0 = a.ReadU32(c.V0 - 14372u);
                        c.A0 = 0x632u;
                        c.RA = 0x801C7310;
                        Dispatcher.Call(c, m, c.V0);
                        // Nine children are attempted from 8-byte records starting at 0x80182584.
                        // S3 points at a record's first halfword and S0 at its fourth, so S0-4,
                        // S0-2 and S0 read the second, third and fourth halfwords. S4 counts
                        // attempts, so a failed allocation still uses up a record.
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = c.S5;
                            c.A1 = c.S5 + 6016u;
                            c.RA = 0x801C731C;
                            AllocEntity_nz0(c, m);
                            c.S1 = c.V0;
                            if (c.S1 == 0u)
                            {
                                c.S4 = c.S4 + 1u;
                            }
                            else
                            {
                                c.S4 = c.S4 + 1u;
                                c.A0 = 0x3Au;
                                c.A1 = c.S2;
                                c.A2 = c.S1;
                                c.RA = 0x801C7338;
                                Dispatcher.Call(c, m, 0x801BBBC0);
                                // Halfword 0 is added to the child's +2 and copied to its +132,
                                // halfword 1 is added to +6, halfwords 2 and 3 go to +48 and +20,
                                // and the container's +48 goes to the child's +134.
                                c.V0 = a.ReadU16(c.S1 + 2u);
                                c.V1 = a.ReadU16(c.S3);
                                c.V0 = c.V0 + c.V1;
                                a.WriteU16(c.S1 + 2u, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.S1 + 6u);
                                c.V1 = a.ReadU16(c.S0 - 4u);
                                c.V0 = c.V0 + c.V1;
                                a.WriteU16(c.S1 + 6u, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.S3);
                                a.WriteU16(c.S1 + 132u, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.S0 - 2u);
                                a.WriteU16(c.S1 + 48u, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.S0);
                                a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.S2 + 48u);
                                a.WriteU16(c.S1 + 134u, (ushort)c.V0);
                            }
                            c.S0 = c.S0 + 8u;
                            c.V0 = (uint)((int)c.S4 < 9 ? 1 : 0);
                            if (c.V0 == 0u)
                            {
                                break;
                            }
                            c.S3 = c.S3 + 8u;
                        }
                        c.S3 = c.S3 + 8u;
                        c.S4 = 0u;
                        // Then 96 more children are attempted between 0x80076F54 and 0x8007EFD8,
                        // each passed to 0x801BBBC0 with 0x3B. As above, a failed allocation still
                        // counts toward the 96.
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = 0x80070000;
                            c.A0 = c.A0 + 28500u;
                            c.A1 = 0x80080000;
                            c.A1 = c.A1 - 4136u;
                            c.RA = 0x801C73BC;
                            AllocEntity_nz0(c, m);
                            c.S1 = c.V0;
                            if (c.S1 == 0u)
                            {
                                c.S4 = c.S4 + 1u;
                            }
                            else
                            {
                                c.S4 = c.S4 + 1u;
                                c.A0 = 0x3Bu;
                                c.A1 = c.S2;
                                c.A2 = c.S1;
                                c.RA = 0x801C73D8;
                                Dispatcher.Call(c, m, 0x801BBBC0);
                                c.RA = 0x801C73E0;
                                Random_nz0(c, m);
                                // S0 = (Random & 0x1F) - 16 is -16..15 and A0 = -(Random & 0x3F) -
                                // 16 is -79..-16. These offsets are added to the child's +2 and
                                // +6.
                                c.S0 = c.V0 & 0x1Fu;
                                c.S0 = c.S0 - 16u;
                                c.RA = 0x801C73EC;
                                Random_nz0(c, m);
                                c.A0 = c.V0 & 0x3Fu;
                                c.A0 = 0u - c.A0;
                                c.A0 = c.A0 - 16u;
                                c.A1 = c.S0;
                                c.V0 = a.ReadU16(c.S1 + 2u);
                                c.V1 = a.ReadU16(c.S1 + 6u);
                                c.V0 = c.V0 + c.A1;
                                c.V1 = c.V1 + c.A0;
                                a.WriteU16(c.S1 + 2u, (ushort)c.V0);
                                a.WriteU16(c.S1 + 6u, (ushort)c.V1);
                                // A0 and A1 still hold the +6 and +2 offsets, so ratan2 gets them
                                // as its first and second arguments. Its result goes to the
                                // child's +30, and the child's +36 is the container's +36 plus 1.
                                c.RA = 0x801C7418;
                                SoTN_main.ratan2(c, m);
                                a.WriteU16(c.S1 + 30u, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.S2 + 36u);
                                c.V0 = c.V0 + 1u;
                                a.WriteU16(c.S1 + 36u, (ushort)c.V0);
                            }
                            c.V0 = (uint)((int)c.S4 < 96 ? 1 : 0);
                        } while (c.V0 != 0u);
                        // After the spawns, PlaySfxPositional_nz0 is called with 0x61D, +60 is
                        // cleared, +86 is set to 2 and the step advances to 3, which this method
                        // leaves idle.
                        c.A0 = 0x61Du;
                        c.RA = 0x801C7440;
                        PlaySfxPositional_nz0(c, m);
                        c.V0 = a.ReadU16(c.S2 + 44u);
                        c.V1 = 0x2u;
                        a.WriteU16(c.S2 + 60u, (ushort)0);
                        a.WriteU16(c.S2 + 86u, (ushort)c.V1);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S2 + 44u, (ushort)c.V0);
                    }
                    else
                    {
                        c.V0 = 0xFFu;
                        if (c.V1 == c.V0)
                        {
                            // Step 255: FntPrint gets the format at 0x801B08C8 and the
                            // sign-extended +86 as its argument.
                            c.A1 = (uint)(short)a.ReadU16(c.S2 + 86u);
                            c.A0 = 0x801B0000;
                            c.A0 = c.A0 + 2248u;
                            c.RA = 0x801C7470;
                            SoTN_main.FntPrint(c, m);
                            // Bits 0x80 and 0x20 of the halfword at 0x80097498 are edge-checked
                            // with latches at +48 and +46. A counter changes only on the first
                            // frame its bit is seen set, the latch blocks repeats while the bit
                            // stays set, and a clear bit resets the latch.
                            bool stillHeld = false;
                            c.V0 = 0x80090000;
                            c.V0 = a.ReadU16(c.V0 + 29848u);
                            c.V0 = c.V0 & 0x80u;
                            if (c.V0 != 0u)
                            {
                                c.V0 = a.ReadU16(c.S2 + 48u);
                                if (c.V0 != 0u)
                                {
                                    stillHeld = true;
                                }
                                else
                                {
                                    c.V0 = a.ReadU16(c.S1 + 86u);
                                    c.V0 = c.V0 + 1u;
                                    a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                                    c.V0 = a.ReadU16(c.S2 + 48u);
                                    c.V0 = c.V0 | 1u;
                                    a.WriteU16(c.S2 + 48u, (ushort)c.V0);
                                }
                            }
                            else
                            {
                                a.WriteU16(c.S2 + 48u, (ushort)0);
                            }
                            // While bit 0x80 stays set past its first frame, the 0x20 check is
                            // skipped entirely, so +46 is neither tested nor reset that frame.
                            if (!stillHeld)
                            {
                                c.V0 = 0x80090000;
                                c.V0 = a.ReadU16(c.V0 + 29848u);
                                c.V0 = c.V0 & 0x20u;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = a.ReadU16(c.S2 + 46u);
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = a.ReadU16(c.S1 + 86u);
                                        c.V0 = c.V0 - 1u;
                                        a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                                        c.V0 = a.ReadU16(c.S2 + 46u);
                                        c.V0 = c.V0 | 1u;
                                        a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                                    }
                                }
                                else
                                {
                                    a.WriteU16(c.S2 + 46u, (ushort)0);
                                }
                            }
                        }
                    }
                }
            }
            // Every step, including the idle ones, ends here: restores S0–S5 and RA and releases
            // the 144-byte frame.
            c.RA = a.ReadU32(c.SP + 136u);
            c.S5 = a.ReadU32(c.SP + 132u);
            c.S4 = a.ReadU32(c.SP + 128u);
            c.S3 = a.ReadU32(c.SP + 124u);
            c.S2 = a.ReadU32(c.SP + 120u);
            c.S1 = a.ReadU32(c.SP + 116u);
            c.S0 = a.ReadU32(c.SP + 112u);
            c.SP = c.SP + 144u;
        }
    }
}
