/*
 * Three per-frame entity routines, each of which saves the registers it uses on a stack frame and
 * restores them before returning. EntityBonePillarFireBreath takes the entity address in A0 and
 * runs a step machine kept in the entity's halfword at +44. In that machine it obtains a 52-byte
 * record through an indirect call and fills the record's fields from the entity's halfwords. It
 * then animates the entity while copying table bytes into the record, and spreads and fades the
 * linked list of records over 48 calls before destroying the entity. EntityBonePillarDeathParts
 * runs its own four-step machine, driven by the parameter at +48, a countdown at +128 and a
 * dispatched call that writes its results into a stack buffer. BoneHalberdMove chooses the next
 * step for SetStep_dai from two collision results, a byte countdown, a side test and a random
 * roll.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;


namespace Recompiled;

public static partial class SoTN_dai
{
    /// <summary>
    /// Step machine for one pillar entity: step 0 sets up a record, step 1 animates it, step 2
    /// scatters the record list, and step 3 fades it until a countdown ends and the entity is
    /// destroyed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBonePillarFireBreath(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)(object)m;

        // Reserves a 40-byte frame and saves S0–S3 and RA there. The same slots are read back at
        // the end, so every path has to reach the restore block at the bottom.
        c.SP = c.SP - 40;
        // sw s1, $0014(sp)
        mem.WriteU32((uint)(c.SP + 20), c.S1);
        // S1 holds the entity address for the whole call, and every entity offset below is
        // relative to it.
        c.S1 = c.A0;
        mem.WriteU32((uint)(c.SP + 32), c.RA);
        mem.WriteU32((uint)(c.SP + 28), c.S3);
        mem.WriteU32((uint)(c.SP + 24), c.S2);
        mem.WriteU32((uint)(c.SP + 16), c.S0);
        // lhu v1, $002C(s1)
        c.V1 = mem.ReadU16((uint)(c.S1 + 44));
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 3;
        }

        // The step is captured once here, so storing a new step during this call does not
        // re-select the blocks below. The blocks are tested in order and can chain in one call: a
        // successful step 0 falls into the animation block, and step 2 falls into the fading
        // block.
        uint step = c.V1;
        // Set when the indirect call returns -1 or when the fade counter reaches zero, and tested
        // once before the registers are restored.
        bool destroy = false;

        if (step == 0)
        {
            c.A0 = 2149056512 + 2576;
            // RA is loaded before each call with the return address the callee sees.
            c.RA = 2149394808;
            // jal InitializeEntity_dai
            InitializeEntity_dai(c, m);
            // a0 = 4
            c.A0 = 4;
            // sh zero, $0054(s1)
            mem.WriteU16((uint)(c.S1 + 84), 0);

            // Reads a function address from a fixed global word and calls it through the
            // dispatcher with A0 = 4 and A1 = 16. The low 16 bits of its result, sign-extended,
            // are either a record index or -1.
            c.V0 = 2147745792;

            c.V0 = mem.ReadU32((uint)(c.V0 - 14408));

            // a1 = 16
            c.A1 = 16;

            c.RA = 2149394836;
            Dispatcher.Call(c, m, c.V0);

            // sll v0, v0, $0010
            c.V0 = c.V0 << 16;
            // sra a0, v0, $0010
            c.A0 = (uint)((int)c.V0 >> 16);

            // addiu v0, zero, -1
            c.V0 = uint.MaxValue;

            // A returned 0xFFFF sign-extends to 0xFFFFFFFF and equals uint.MaxValue, which skips
            // the setup and destroys the entity.
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                destroy = true;
            }
            else
            {
                // Multiplies the index by 52 using shifts and adds (a, 3a, 12a, 13a, 52a), so
                // index 2 gives 104. S0 then points at that record within the table.
                c.V0 = c.A0 << 1;
                // addu v0, v0, a0
                c.V0 = c.V0 + c.A0;
                // sll v0, v0, $0002
                c.V0 = c.V0 << 2;
                // addu v0, v0, a0
                c.V0 = c.V0 + c.A0;
                // sll v0, v0, $0002
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.S0 = c.V0 + c.V1;

                // lw v0, $0034(s1)
                c.V0 = mem.ReadU32((uint)(c.S1 + 52));
                // lui v1, $0080
                c.V1 = 8388608;

                // sw a0, $0064(s1)
                // sw s0, $007C(s1)
                // or v0, v0, v1
                // sw v0, $0034(s1)
                mem.WriteU32((uint)(c.S1 + 100), c.A0);
                // The index goes to +100 and the record address to +124. Steps 1 to 3 read +124
                // back to find the record.
                mem.WriteU32((uint)(c.S1 + 124), c.S0);
                // Sets bit 23 (0x800000) of the flag word at +52 and keeps its other bits.
                c.V0 = c.V0 | c.V1;
                mem.WriteU32((uint)(c.S1 + 52), c.V0);

                // addiu v0, zero, $0013
                c.V0 = 19;
                mem.WriteU16((uint)(c.S0 + 26), (ushort)c.V0);
                // addiu v0, zero, $0221
                c.V0 = 545;
                // sh v0, $000E (s0)
                mem.WriteU16((uint)(c.S0 + 14), (ushort)c.V0);
                // The entity halfword at +36 is copied into the record at +38. Step 2 later writes
                // that value plus one into every node.
                c.V1 = mem.ReadU16((uint)(c.S1 + 36));

                // addiu v0, zero, $0002
                c.V0 = 2;
                mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);

                // sh v1, $0026(s0)
                mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V1);

                // lh a0, $0002(s1)
                c.A0 = (uint)(short)mem.ReadU16((uint)(c.S1 + 2));
                // lh s2, $0006 (s1)
                c.S2 = (uint)(short)mem.ReadU16((uint)(c.S1 + 6));

                // lhu v1, $0014 (s1)
                c.V1 = mem.ReadU16((uint)(c.S1 + 20));

                // addiu v0, zero, $0015 (21)
                c.V0 = 21;
                // sb v0, $0046 (s1)
                mem.WriteU8((uint)(c.S1 + 70), (byte)c.V0);
                // addiu v0, zero, $0018
                c.V0 = 24;

                // The halfword at +20 picks the offsets applied to the signed halfwords at +2 and
                // +6. With +20 zero, record +8, +20, +32 and +44 get +2 offset by -64, -4, -48 and
                // +4, and record +10, +22, +34 and +46 get +6 offset by 0, -8, +64 and +8.
                // Otherwise the offsets are +48, -4, +64, +4 and -96, -8, -32, +8.
                if (c.V1 == 0)
                {
                    mem.WriteU8((uint)(c.S1 + 71), (byte)c.V0);
                    c.V0 = c.A0 - 64;
                    mem.WriteU16((uint)(c.S0 + 8), (ushort)c.V0);
                    c.V0 = c.A0 - 4;
                    mem.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
                    c.V0 = c.A0 - 48;
                    mem.WriteU16((uint)(c.S0 + 32), (ushort)c.V0);
                    c.V0 = c.A0 + 4;
                    mem.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
                    c.V0 = c.S2 - 8;
                    mem.WriteU16((uint)(c.S0 + 22), (ushort)c.V0);
                    c.V0 = c.S2 + 64;
                    mem.WriteU16((uint)(c.S0 + 34), (ushort)c.V0);
                    c.V0 = c.S2 + 8;
                    mem.WriteU16((uint)(c.S0 + 46), (ushort)c.V0);
                    // Stored as a halfword, 4294967264 is 0xFFE0, which is -32; the other branch
                    // writes the same value to +16.
                    c.V0 = 4294967264;
                    mem.WriteU16((uint)(c.S0 + 10), (ushort)c.S2);
                    mem.WriteU16((uint)(c.S1 + 16), (ushort)c.V0);
                    // Whatever V0 holds after either branch lands in +18: 30 here, or 0xFFF8 (-8)
                    // from the other branch.
                    c.V0 = 30;
                }
                else
                {
                    mem.WriteU8((uint)(c.S1 + 71), (byte)c.V0);

                    // addiu v0, a0, $0030
                    c.V0 = c.A0 + 48;
                    // sh v0, $0008(s0)
                    mem.WriteU16((uint)(c.S0 + 8), (ushort)c.V0);
                    // addiu v0, a0, $FFFC
                    c.V0 = c.A0 - 4;
                    // sh v0, $0014(s0)
                    mem.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
                    // addiu v0, a0, $0040
                    c.V0 = c.A0 + 64;
                    // sh v0, $0020(s0)
                    mem.WriteU16((uint)(c.S0 + 32), (ushort)c.V0);
                    // addiu v0, a0, $0004
                    c.V0 = c.A0 + 4;
                    // sh v0, $002C(s0)
                    mem.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
                    // addiu v0, s2, $FFA0
                    c.V0 = c.S2 - 96;
                    // sh v0, $000A(s0)
                    mem.WriteU16((uint)(c.S0 + 10), (ushort)c.V0);
                    // addiu v0, s2, $FFF8
                    c.V0 = c.S2 - 8;
                    // sh v0, $0016(s0)
                    mem.WriteU16((uint)(c.S0 + 22), (ushort)c.V0);
                    // addiu v0, s2, $FFE0
                    c.V0 = c.S2 - 32;
                    // sh v0, $0022(s0)
                    mem.WriteU16((uint)(c.S0 + 34), (ushort)c.V0);
                    // addiu v0, s2, $0008
                    c.V0 = c.S2 + 8;
                    // sh v0, $002E(s0)
                    mem.WriteU16((uint)(c.S0 + 46), (ushort)c.V0);
                    // addiu v0, zero, $FFE0
                    c.V0 = 4294967264;
                    // sh v0, $0010(s1)
                    mem.WriteU16((uint)(c.S1 + 16), (ushort)c.V0);
                    // addiu v0, zero, $FFF8
                    c.V0 = 4294967272;
                }

                // sh v0, $0012(s1)
                mem.WriteU16((uint)(c.S1 + 18), (ushort)c.V0);
                // addiu a0, zero, $0660
                c.A0 = 1632;
                c.RA = 2149395136;
                // Only A0 = 1632 is set for this call.
                PlaySfxPositional_dai(c, m);
            }
        }

        // Runs on step 1, and also straight after a successful step 0, so the first animation
        // frame plays in the setup call.
        if (step == 1 || (step == 0 && !destroy))
        {
            // jal AnimateEntity_dai
            c.A0 = 2149056512 + 7448;
            // The animation data pointer goes in A0 and the entity in A1. A zero V0 afterwards
            // advances the step.
            c.A1 = c.S1;
            c.RA = 2149395152;
            AnimateEntity_dai(c, m);
            // if we're finished the animation, "iterate the state of the pillar".
            if (c.V0 == 0)
            {
                // lhu v0, $002C(s1)
                c.V0 = mem.ReadU16((uint)(c.S1 + 44));
                // +60 is cleared before the step is advanced, so the next step begins with it at
                // zero.
                mem.WriteU16((uint)(c.S1 + 60), (ushort)0);
                c.V0 = c.V0 + 1;
                mem.WriteU16((uint)(c.S1 + 44), (ushort)c.V0);
            }
            else
            {
                // lh v0, $0056(s1)
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86);

                // Read animation data from table
                c.V0 = c.V0 << 2;
                // The signed halfword at +86 indexes a table of 4-byte pointers, so index 3 reads
                // the word 12 bytes past the table start. Four bytes, spaced 2 apart and starting
                // 16 bytes into the data that pointer addresses, are each copied to two record
                // bytes.
                c.At = 2149318656;
                // addu at, at, v0
                c.At = c.At + c.V0;

                c.V0 = mem.ReadU32(c.At - 14416);
                // lw s0, $007C (s1)
                c.S0 = mem.ReadU32((uint)(c.S1 + 124));
                c.V0 = c.V0 + 16;
                // Byte pairs written: the first goes to +36 and +12, the second to +25 and +13,
                // the third to +48 and +24, and the fourth to +49 and +37.
                c.V1 = mem.ReadU8(c.V0);
                // addiu v0, v0, $0002
                c.V0 = c.V0 + 2;
                // sb v1, $0024 (s0)
                mem.WriteU8((uint)(c.S0 + 36), (byte)c.V1);
                // sb v1, $000C (s0)
                mem.WriteU8((uint)(c.S0 + 12), (byte)c.V1);
                c.V1 = mem.ReadU8(c.V0);
                // addiu v0, v0, $0002
                c.V0 = c.V0 + 2;
                mem.WriteU8((uint)(c.S0 + 25), (byte)c.V1);
                mem.WriteU8((uint)(c.S0 + 13), (byte)c.V1);
                c.V1 = mem.ReadU8(c.V0);
                mem.WriteU8((uint)(c.S0 + 48), (byte)c.V1);
                mem.WriteU8((uint)(c.S0 + 24), (byte)c.V1);
                c.V0 = mem.ReadU8(c.V0 + 2);
                mem.WriteU8((uint)(c.S0 + 49), (byte)c.V0);
                mem.WriteU8((uint)(c.S0 + 37), (byte)c.V0);
            }
        }

        // Step 2 runs once. It walks the list that starts at the record stored in +124, following
        // the word at offset 0 of each node until that word is zero; the head record is therefore
        // also the first node.
        if (step == 2)
        {
            // lw s0, $007C(s1)
            c.S0 = mem.ReadU32(c.S1 + 124);
            // beq s0, zero
            if (c.S0 != 0)
            {
                // addiu s3, zero, $0001
                c.S3 = 1;
                do
                {
                    // Interrupt Poll
                    Interrupts.Poll(c, m);
                    // sb s3, $0007(s0)
                    mem.WriteU8((uint)(c.S0 + 7), (byte)c.S3);
                    // lhu v0, $0014(s1)
                    c.V0 = mem.ReadU16((uint)(c.S1 + 20));

                    // Picks a horizontal offset. With +20 nonzero, (rand & 31) + 16 gives 16..47;
                    // with +20 zero, -(rand & 31) - 16 gives -16..-47.
                    if (c.V0 != 0)
                    {
                        c.RA = 2149395328;
                        Random_dai(c, m);
                        // andi v0, v0, $001F
                        c.V0 = c.V0 & 31;
                        // addiu a0, v0, $0010
                        c.A0 = c.V0 + 16;
                    }
                    else
                    {
                        // jal Random_dai
                        c.RA = 2149395348;
                        Random_dai(c, m);
                        // andi v0, v0, $001F
                        c.V0 = c.V0 & 31;
                        // subu v0, zero, v0
                        c.V0 = 0 - c.V0;
                        // addiu a0, v0, $FFF0
                        c.A0 = c.V0 - 16;
                    }

                    // lhu v0, $0002(s1)
                    c.V0 = mem.ReadU16((uint)(c.S1 + 2));
                    // addu v0, v0, a0
                    c.V0 = c.V0 + c.A0;
                    // Node +8 becomes entity +2 plus the offset. Node +10 becomes entity +6, minus
                    // the offset, minus (rand & 31), plus 8; for example, +6 = 100, offset 20 and
                    // random 5 give 100 - 20 - 5 + 8 = 83.
                    mem.WriteU16((uint)(c.S0 + 8), (ushort)c.V0);
                    // lh v0, $0006(s1)
                    c.V0 = (uint)(short)mem.ReadU16((uint)(c.S1 + 6));
                    // subu s2, v0, a0
                    c.S2 = c.V0 - c.A0;
                    c.RA = 2149395388;
                    Random_dai(c, m);
                    // andi v0, v0, $001F
                    c.V0 = c.V0 & 31;
                    // subu v0, s2, v0
                    c.V0 = c.S2 - c.V0;
                    // addiu v0, v0, $0008
                    c.V0 = c.V0 + 8;
                    mem.WriteU16((uint)(c.S0 + 10), (ushort)c.V0);
                    // addiu v0, zero, $00E0
                    c.V0 = 224;
                    // sb v0, $0004(s0)
                    mem.WriteU8((uint)(c.S0 + 4), (byte)c.V0);
                    // addiu v0, zero, $0088
                    c.V0 = 136;
                    // sb v0, $0006(s0)
                    mem.WriteU8((uint)(c.S0 + 6), (byte)c.V0);
                    // addiu v0, zero, $00A0
                    c.V0 = 160;
                    // sb s3, $000C(s0)
                    mem.WriteU8((uint)(c.S0 + 12), (byte)c.S3);
                    // sb s3, $000D(s0)
                    mem.WriteU8((uint)(c.S0 + 13), (byte)c.S3);
                    // sb v0, $0005(s0)
                    mem.WriteU8((uint)(c.S0 + 5), (byte)c.V0);

                    // The node bytes +4, +5 and +6 start at 224, 160 and 136, and +7, +12 and +13
                    // are set to 1.
                    c.RA = 2149395440;
                    Random_dai(c, m);

                    // andi v0, v0, $0007 + 1
                    c.V0 = c.V0 & 7;
                    c.V0 = c.V0 + 1;
                    // Byte +31 gets a value from 1 to 8. The fade loop divides by it, so nodes set
                    // up here never have a zero divisor.
                    mem.WriteU8((uint)(c.S0 + 31), (byte)c.V0);

                    // lhu v1, $0024(s1)
                    c.V1 = mem.ReadU16((uint)(c.S1 + 36));

                    // addiu v0, zero, $0033
                    c.V0 = 51;
                    // Every node, including the head, gets 51 at +50 and entity +36 plus one at
                    // +38. This replaces the 2 and the plain +36 value that setup wrote into the
                    // head.
                    mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
                    // addiu v1, v1, $0001
                    // sh v1, $0026(s0)
                    c.V1 = c.V1 + 1;
                    mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V1);

                    // lw s0, $0000(s0)
                    c.S0 = mem.ReadU32(c.S0);

                } while (c.S0 != 0);
            }

            // lhu v0, $002C(s1)
            c.V0 = mem.ReadU16((uint)(c.S1 + 44));
            // addiu v1, zero, $0030
            c.V1 = 48;

            // sh v1, $0080(s1)
            mem.WriteU16((uint)(c.S1 + 128), (ushort)c.V1);
            // addiu v0, v0, $0001
            c.V0 = c.V0 + 1;
            // sh v0, $002C(s1)
            mem.WriteU16((uint)(c.S1 + 44), (ushort)c.V0);
        }

        // Step 2 sets the counter at +128 to 48 and falls into this block in the same call. Fading
        // therefore runs 48 times, after which 224 has dropped to 128, 160 to 64 and 136 to 40, so
        // none of the bytes wraps.
        if (step == 2 || step == 3)
        {
            // lw s0, $007C(s1)
            c.S0 = mem.ReadU32(c.S1 + 124);
            if (c.S0 != 0)
            {
                // Each node's bytes +4, +5 and +6 drop by 2 per call. Adding 254 and keeping the
                // low byte amounts to subtracting 2, so 224 becomes 222.
                do
                {
                    Interrupts.Poll(c, m);
                    // lbu v0, $001F(s0)
                    c.V0 = mem.ReadU8((uint)(c.S0 + 31));
                    // A global word is divided by the node's +31 byte, and a zero remainder moves
                    // node +10 down by one. With a divisor of 3, for example, the node moves only
                    // when that word is a multiple of 3.
                    c.V1 = 2147745792;

                    c.V1 = mem.ReadU32(c.V1 - 13928);

                    // divu v1, v0
                    if (c.V0 != 0)
                    {
                        c.LO = c.V1 / c.V0;
                        c.HI = c.V1 % c.V0;
                    }

                    // A zero divisor skips the division, so LO and HI keep their earlier values,
                    // and Bios.Break is called instead.
                    if (c.V0 == 0) { Bios.Break(c, m); }

                    // mfhi v0
                    c.V0 = c.HI;

                    if (c.V0 == 0)
                    {
                        // lhu v0, $000A(s0)
                        c.V0 = mem.ReadU16((uint)(c.S0 + 10));
                        // addiu v0, v0, $FFFF
                        c.V0 = c.V0 - 1;
                        // sh v0, $000A(s0)
                        mem.WriteU16((uint)(c.S0 + 10), (ushort)c.V0);
                    }

                    // lbu v0, $0004(s0)
                    c.V0 = mem.ReadU8((uint)(c.S0 + 4));
                    // lbu v1, $0006(s0)
                    c.V1 = mem.ReadU8((uint)(c.S0 + 6));
                    // addiu v0, v0, $00FE
                    c.V0 = c.V0 + 254;
                    // sb v0, $0004(s0)
                    mem.WriteU8((uint)(c.S0 + 4), (byte)c.V0);
                    // lbu v0, $0005(s0)
                    c.V0 = mem.ReadU8((uint)(c.S0 + 5));
                    // addiu v1, v1, $00FE
                    c.V1 = c.V1 + 254;
                    // sb v1, $0006(s0)
                    mem.WriteU8((uint)(c.S0 + 6), (byte)c.V1);
                    // addiu v0, v0, $00FE
                    c.V0 = c.V0 + 254;
                    // sb v0, $0005(s0)
                    mem.WriteU8((uint)(c.S0 + 5), (byte)c.V0);
                    // lw s0, $0000(s0)
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            // lhu v0, $0080(s1)
            c.V0 = mem.ReadU16((uint)(c.S1 + 128));
            // addiu v0, v0, $FFFF
            c.V0 = c.V0 - 1;
            // sh v0, $0080(s1)
            mem.WriteU16((uint)(c.S1 + 128), (ushort)c.V0);
            // sll v0, v0, $0010
            c.V0 = c.V0 << 16;
            // Shifting left by 16 keeps only the stored 16-bit counter, so a counter of 1 reaches
            // zero and destroys the entity. A counter already at 0 wraps to 0xFFFF instead.
            destroy = c.V0 == 0;
        }

        if (destroy)
        {
            // S1 is the pillar entity.
            c.A0 = c.S1;
            c.RA = 2149395676;
            // Both destroy paths end here, with the entity in A0 and a fixed address called
            // through the dispatcher.
            Dispatcher.Call(c, m, 2149356448);
        }

        // lw ra, $0020 (sp)
        c.RA = mem.ReadU32((uint)(c.SP + 32));
        // lw s3, $001C(sp)
        c.S3 = mem.ReadU32((uint)(c.SP + 28));
        // lw s2, $0018(sp)
        c.S2 = mem.ReadU32((uint)(c.SP + 24));
        // lw s1, $0014(sp)
        c.S1 = mem.ReadU32((uint)(c.SP + 20));
        // lw s0, $0010(sp)
        c.S0 = mem.ReadU32((uint)(c.SP + 16));
        // addiu sp, sp, $28
        c.SP = c.SP + 40;
    }

    /// <summary>
    /// Step machine for one death part, with the step at +44 and a countdown at +128.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBonePillarDeathParts(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)(object)m;
        c.SP = c.SP - 64;
        mem.WriteU32((uint)(c.SP + 56), c.S0);
        // S0 holds the entity. The 64-byte frame keeps the saved S0 and RA at +56 and +60, and its
        // bytes from +16 serve as the output buffer in step 2.
        c.S0 = c.A0;
        mem.WriteU32((uint)(c.SP + 60), c.RA);

        c.V1 = mem.ReadU16((uint)(c.S0 + 44));
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 3;
        }

        switch (c.V1)
        {
            case 0:
                c.A0 = 2149056512 + 2564;
                c.RA = 2149395808;
                InitializeEntity_dai(c, m);
                // Reads the parameter halfword at +48 three times. The low nibble plus 18 goes to
                // +86, the low nibble is added to +36, and bit 0 chooses a timer of 24 (set) or 12
                // (clear) at +128; for example, 0x0005 gives +86 = 23, +36 raised by 5 and a timer
                // of 24.
                c.V0 = mem.ReadU16((uint)(c.S0 + 48));
                c.A0 = mem.ReadU16((uint)(c.S0 + 48));
                c.V1 = mem.ReadU16((uint)(c.S0 + 48));
                mem.WriteU16((uint)(c.S0 + 60), (ushort)0);
                c.V0 = c.V0 & 15;
                c.V0 = c.V0 + 18;
                c.A0 = c.A0 & 15;
                mem.WriteU16((uint)(c.S0 + 86), (ushort)c.V0);
                c.V0 = mem.ReadU16((uint)(c.S0 + 36));
                c.V1 = c.V1 & 1;
                c.V0 = c.V0 + c.A0;
                if (c.V1 == 0)
                {
                    mem.WriteU16((uint)(c.S0 + 36), (ushort)c.V0);
                    c.V0 = 12;
                }
                else
                {
                    mem.WriteU16((uint)(c.S0 + 36), (ushort)c.V0);
                    c.V0 = 24;
                }
                mem.WriteU16((uint)(c.S0 + 128), (ushort)c.V0);
                break;
            // Counts +128 down and advances the step when the low 16 bits reach zero, so a timer
            // of 12 stays in this step for 12 calls.
            case 1:
                c.V0 = mem.ReadU16((uint)(c.S0 + 128));
                c.V0 = c.V0 - 1;
                mem.WriteU16((uint)(c.S0 + 128), (ushort)c.V0);
                c.V0 = c.V0 << 16;

                // A counter already at 0 wraps to 0xFFFF here and needs 65535 more calls.
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU16((uint)(c.S0 + 44));
                    c.V0 = c.V0 + 1;
                    mem.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
                }
                break;

            case 2:
                c.RA = 2149395940;
                MoveEntity_dai(c, m);

                c.A2 = c.SP + /* 0x10*/ 16;

                c.V0 = mem.ReadU32((uint)(c.S0 + 12));
                c.V1 = mem.ReadU16((uint)(c.S0 + 48));
                // MoveEntity_dai runs first; the 32-bit word at +12 then grows by 10240 (0x2800)
                // on every call spent in this step.
                c.V0 = c.V0 + 10240;
                c.V1 = c.V1 << 1;
                mem.WriteU32((uint)(c.S0 + 12), c.V0);

                c.V0 = (uint)(short)mem.ReadU16((uint)(c.S0 + 6));
                // A1 is the signed +6 halfword plus a signed halfword from a table indexed by the
                // +48 parameter at 2 bytes per entry. A0 is the signed +2 halfword, A2 points at
                // the stack buffer and A3 is 0.
                c.At = 2149056512;
                c.At = c.At + c.V1;
                c.A1 = (uint)(short)mem.ReadU16(c.At + 7324);
                c.A0 = (uint)(short)mem.ReadU16((uint)(c.S0 + 2));
                // addu a1, v0, a1
                c.A1 = c.V0 + c.A1;

                c.V0 = 2147745792;
                // The target address is read from a fixed global word, and its results are read
                // back from the buffer at SP+16.
                c.V0 = mem.ReadU32(c.V0 - 14404);
                c.A3 = 0;
                c.RA = 2149396008;
                Dispatcher.Call(c, m, c.V0);

                c.V0 = mem.ReadU32((uint)(c.SP + 16));
                c.V0 = c.V0 & 1;

                // The part acts only when bit 0 of the first buffer word is set. It then sets the
                // timer at +128 to 14, shifts +6 by the halfword at buffer offset 24 (SP+40) and
                // advances the step.
                if (c.V0 == 0)
                {
                    c.V0 = 14;
                }
                else
                {
                    c.V0 = 14;

                    c.A0 = mem.ReadU16((uint)(c.SP + 40));
                    c.V1 = mem.ReadU16((uint)(c.S0 + 44));

                    mem.WriteU16((uint)(c.S0 + 128), (ushort)c.V0);
                    c.V0 = mem.ReadU16((uint)(c.S0 + 6));
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 + c.A0;

                    mem.WriteU16((uint)(c.S0 + 6), (ushort)c.V0);
                    mem.WriteU16((uint)(c.S0 + 44), (ushort)c.V1);
                }
                break;

            case 3:
                c.V0 = mem.ReadU16((uint)(c.S0 + 128));
                c.V0 = c.V0 - 1;
                mem.WriteU16((uint)(c.S0 + 128), (ushort)c.V0);
                // sll v0, v0, 0x10
                c.V0 = c.V0 << 16;

                // When the count ends, the step and the +48 parameter are cleared and the word at
                // +40 gets a fixed address.
                if (c.V0 == 0)
                {
                    c.V0 = 2149384192;

                    c.V0 = c.V0 - 18892;

                    mem.WriteU16((uint)(c.S0 + 44), (ushort)0);

                    mem.WriteU32((uint)(c.S0 + 40), c.V0);
                    mem.WriteU16((uint)(c.S0 + 48), (ushort)0);
                }
                break;

            // Steps above 3 only restore the saved registers.
            default:
                break;
        }

        c.RA = mem.ReadU32((uint)(c.SP + 60));
        c.S0 = mem.ReadU32((uint)(c.SP + 56));
        c.SP = c.SP + 64;
    }

    /// <summary>
    /// Chooses the halberd's next step, or leaves the current step as it is.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BoneHalberdMove(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)(object)m;
        c.SP = c.SP - 24;
        c.A0 = 2149056512 + 7788;
        mem.WriteU32((uint)(c.SP + 20), c.RA);
        mem.WriteU32((uint)(c.SP + 16), c.S0);
        c.RA = 2149396156;
        // The first collision result is kept in S0 across the second call, which gets A1 = 3 and
        // whose result is kept in V1.
        UnkCollisionFunc2_dai(c, m);
        c.A0 = 2149056512 + 7796;

        c.S0 = c.V0;
        c.A1 = 3;

        c.RA = 2149396176;
        UnkCollisionFunc_dai(c, m);
        c.V1 = c.V0;
        c.V0 = 128;
        bool skipStep = false;
        // A first result of exactly 128, or bit 1 set in the second result, selects step 5
        // straight away.
        if (c.S0 == c.V0)
        {
            c.A0 = 5;
        }
        else
        {
            c.A0 = 5;
            c.V0 = c.V1 & 2;
            if (c.V0 == 0)
            {
                c.V1 = 2147942400;
                // Otherwise the byte at +0x7C of the object whose address sits in a fixed global
                // word acts as a countdown.
                c.V1 = mem.ReadU32((uint)(c.V1 - 15432));
                c.V0 = mem.ReadU8((uint)(c.V1 + 0x7C));

                if (c.V0 == 0)
                {
                    // With that countdown at zero, a dispatched call's signed result must be below
                    // 84 to go on. A result of 84 or more keeps the current step.
                    c.RA = 2149396240;
                    Dispatcher.Call(c, m, 2149357216);

                    // slti v0, v0, $0054
                    c.V0 = (uint)((int)c.V0 < 84 ? 1 : 0);

                    if (c.V0 == 0)
                    {
                        skipStep = true;
                    }
                    else
                    {
                        c.V0 = 2147942400;

                        c.V0 = mem.ReadU32((uint)(c.V0 - 15432));

                        // The object's +20 halfword is compared with bit 0 of the
                        // GetSideToPlayer_dai result. Equal values keep the step, and different
                        // values select step 4.
                        c.S0 = mem.ReadU16((uint)(c.V0 + 20));
                        c.RA = 2149396276;
                        GetSideToPlayer_dai(c, m);

                        c.V0 = c.V0 & 1;

                        if (c.S0 == c.V0)
                        {
                            c.A0 = 4;
                            skipStep = true;
                        }
                        else
                        {
                            c.A0 = 4;
                        }
                    }
                }
                else
                {
                    // A nonzero countdown is decremented and re-read, and a random roll happens
                    // only when it has just reached zero. A roll with (rand & 3) == 0, one case in
                    // four, selects step 7; for example, 1 becomes 0 and rolls, while 3 becomes 2
                    // and keeps the step.
                    c.V0 = mem.ReadU8((uint)(c.V1 + 0x7C));
                    c.V0 = c.V0 - 1;
                    mem.WriteU8((uint)(c.V1 + 0x7C), (byte)c.V0);
                    c.V0 = 2147942400;
                    c.V0 = mem.ReadU32((uint)(c.V0 - 15432));
                    c.V0 = mem.ReadU8((uint)(c.V0 + 124));

                    if (c.V0 != 0)
                    {
                        skipStep = true;
                    }
                    else
                    {
                        c.RA = 2149396348;
                        Random_dai(c, m);
                        c.V0 = c.V0 & 3;
                        if (c.V0 != 0)
                        {
                            c.A0 = 7;
                            skipStep = true;
                        }
                        else
                        {
                            c.A0 = 7;
                        }
                    }
                }
            }
        }

        // skipStep marks every path that must not call SetStep_dai, and A0 carries the chosen step
        // number into the call.
        if (!skipStep)
        {
            c.RA = 2149396368;
            SetStep_dai(c, m);
        }

        c.RA = mem.ReadU32((uint)(c.SP + 20));
        c.S0 = mem.ReadU32((uint)(c.SP + 16));
        c.SP = c.SP + 24;
    }

}
