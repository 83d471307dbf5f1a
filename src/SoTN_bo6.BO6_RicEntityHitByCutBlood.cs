/*
 * Runs one update of the entity passed in A0 (kept in S3) and of a linked chain of 52-byte nodes
 * that it owns. The high byte of the entity's halfword +48 selects a parameter record (S5), and
 * that record's halfword +10 is a kind code that chooses the behaviour. Step 0 (entity halfword
 * +44) calls a routine through a fixed function pointer to get the first node's index, and
 * destroys the entity if that routine returns -1. Otherwise it sets a countdown at +124 for some
 * kinds, gives each node a position, velocity, colour bytes and timers by kind, then advances the
 * step to 1. Step 1 counts down +124 and destroys the entity at zero; otherwise it walks the same
 * chain, moving, fading or flagging each node. Any other step returns at once.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;



namespace Recompiled;

public static partial class SoTN_bo6
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicEntityHitByCutBlood(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Reserves a 104-byte frame; S0–S7 and RA are saved at +64..+96 and L35 restores them from
        // the same slots.
        c.SP = c.SP - 104u;
        mem.WriteU32(c.SP + 76u, c.S3);
        // S3 keeps the entity pointer for the whole call because A0 is reused as an argument
        // register.
        c.S3 = c.A0;
        mem.WriteU32(c.SP + 96u, c.RA);
        mem.WriteU32(c.SP + 92u, c.S7);
        mem.WriteU32(c.SP + 88u, c.S6);
        mem.WriteU32(c.SP + 84u, c.S5);
        mem.WriteU32(c.SP + 80u, c.S4);
        mem.WriteU32(c.SP + 72u, c.S2);
        mem.WriteU32(c.SP + 68u, c.S1);
        mem.WriteU32(c.SP + 64u, c.S0);
        // Entity halfwords +2 and +6 are the coordinates that seed node positions (kept in S7/S6),
        // +44 is the step and +48's high byte selects the record.
        c.V0 = mem.ReadU16(c.S3 + 48u);
        c.S7 = mem.ReadU16(c.S3 + 2u);
        c.V1 = mem.ReadU16(c.S3 + 44u);
        c.S6 = mem.ReadU16(c.S3 + 6u);
        // Example: a halfword of 0x0305 at +48 gives high byte 3, times 4 = 12, so S5 is loaded
        // from the fourth pointer in the table.
        c.V0 = c.V0 >> 8;
        c.V0 = c.V0 << 2;
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.S5 = mem.ReadU32(c.At + 6572u);
        // Step 0 runs the setup below; step 1 jumps to L19 with V0 = 4 as a kind to compare
        // against; any other step exits through L35.
        if (c.V1 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = 4u;
                goto L19;
            }
            c.V0 = 4u;
            goto L35;
        }
        // Setup calls the routine whose address is held in a fixed memory word, with A0 = 17 and
        // A1 = record byte +0 plus one; its sign-extended 16-bit result is the index of the first
        // node.
        c.A0 = 17u;
        c.A1 = mem.ReadU8(c.S5);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14368u);
        c.A1 = c.A1 + 1u;
        c.RA = 2149304708u;
        Call(c, m, c.V0);
        // Shifting left 16 and then arithmetic right 16 sign-extends the low halfword, so 0xFFFF
        // becomes -1 and leads to destroy at L28.
        c.V0 = c.V0 << 16;
        c.V0 = unchecked((uint)(int)c.V0 >> 16);
        c.V1 = unchecked((uint)-1);
        if (c.V0 == c.V1)
        {
            mem.WriteU32(c.S3 + 100u, c.V0);
            goto L28;
        }
        // The index is stored at +100 because both node walks recompute the first node from it.
        mem.WriteU32(c.S3 + 100u, c.V0);
        c.V0 = mem.ReadU32(c.S5 + 12u);
        mem.WriteU32(c.S3 + 52u, c.V0);
        c.V0 = mem.ReadU16(c.S5 + 10u);
        // Subtracting 3 and comparing unsigned against 6 accepts kinds 3 to 8 in one test; kind 2
        // becomes 0xFFFFFFFF and kind 9 becomes 6, and both go to L6.
        c.V0 = c.V0 - 3u;
        c.V0 = c.V0 << 16;
        c.V1 = unchecked((uint)(int)c.V0 >> 16);
        c.V0 = c.V1 < 6u ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
            goto L6;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149187584u;
        c.At = c.At + c.V0;
        // The kind's 4-byte table entry holds a code address, and the if-chain maps known
        // addresses to labels; L0, L1, L2 and L4 store a countdown of 256, 63, 47 or 31 at +124
        // for step 1, and L6 stores none.
        c.V0 = mem.ReadU32(c.At + 28016u);
        uint tableTarget = c.V0;
        if ((tableTarget) <= 2149304996u)
        {
            if ((tableTarget) <= 2149304812u)
            {
                if ((tableTarget) == 2149304796u)
                {
                    goto L0;
                }
                if ((tableTarget) == 2149304804u)
                {
                    goto L1;
                }
                if ((tableTarget) == 2149304812u)
                {
                    goto L2;
                }
            }
            else
            {
                if ((tableTarget) == 2149304848u)
                {
                    goto L4;
                }
                if ((tableTarget) == 2149304856u)
                {
                    goto L6;
                }
                if ((tableTarget) == 2149304996u)
                {
                    goto L8;
                }
            }
        }
        else
        {
            if ((tableTarget) <= 2149305204u)
            {
                if ((tableTarget) == 2149305064u)
                {
                    goto L9;
                }
                if ((tableTarget) == 2149305112u)
                {
                    goto L10;
                }
                if ((tableTarget) == 2149305204u)
                {
                    goto L11;
                }
            }
            else
            {
                if ((tableTarget) <= 2149305392u)
                {
                    if ((tableTarget) == 2149305300u)
                    {
                        goto L12;
                    }
                    if ((tableTarget) == 2149305392u)
                    {
                        goto L14;
                    }
                }
                else
                {
                    if ((tableTarget) == 2149305484u)
                    {
                        goto L16;
                    }
                    if ((tableTarget) == 2149305536u)
                    {
                        goto L17;
                    }
                }
            }
        }
        // An address that matches no label is passed to the dispatcher, and the method returns
        // from here without the register restore at L35.
        Call(c, m, c.V0);
        return;
        L0:
        c.V0 = 256u;
        goto L5;
        L1:
        c.V0 = 63u;
        goto L5;
        L2:
        c.V0 = 47u;
        goto L5;
        // Reached when the walk meets the node whose link word is 0: its byte +12 and halfwords
        // +8/+10 are zeroed and flag bit 3 (value 8) of +50 is cleared, then the step advances.
        L3:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.S2 + 50u);
        mem.WriteU8(c.S2 + 12u, (byte)0u);
        mem.WriteU16(c.S2 + 8u, (ushort)0u);
        mem.WriteU16(c.S2 + 10u, (ushort)0u);
        c.V0 = c.V0 & 65527u;
        mem.WriteU16(c.S2 + 50u, (ushort)c.V0);
        goto L18;
        L4:
        c.V0 = 31u;
        L5:
        mem.WriteU16(c.S3 + 124u, (ushort)c.V0);
        L6:
        c.V0 = mem.ReadU32(c.S3 + 100u);
        // S4 counts nodes from 0; L14 and L16 use it to make each node differ.
        c.S4 = 0u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        c.S2 = c.V1 + c.V0;
        // Each pass copies record halfword +8 into node +50, and record +6 plus a global halfword
        // into node +38, before the link is checked.
        L7:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.S5 + 8u);
        mem.WriteU16(c.S2 + 50u, (ushort)c.V0);
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(c.V0 + 25340u);
        c.V1 = mem.ReadU16(c.S5 + 6u);
        c.A0 = mem.ReadU32(c.S2);
        c.V0 = c.V0 + c.V1;
        // Node word +0 links to the next node; a zero link ends setup at L3, so that last node
        // gets no kind-specific setup.
        if (c.A0 == 0u)
        {
            mem.WriteU16(c.S2 + 38u, (ushort)c.V0);
            goto L3;
        }
        mem.WriteU16(c.S2 + 38u, (ushort)c.V0);
        // Each node starts at the entity's coordinates with halfwords +16 and +20 zeroed; on
        // little-endian memory the words at +16/+20 then carry x and y in their upper halves, and
        // step 1 adds velocities to those words.
        mem.WriteU16(c.S2 + 18u, (ushort)c.S7);
        mem.WriteU16(c.S2 + 22u, (ushort)c.S6);
        mem.WriteU16(c.S2 + 20u, (ushort)0u);
        mem.WriteU16(c.S2 + 16u, (ushort)0u);
        // This time the kind is compared unsigned against 9, so negative kinds and kinds 9 and up
        // go to L17 with no velocity set.
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 10u);
        c.V0 = c.V1 < 9u ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
            goto L17;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149187584u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 28040u);
        tableTarget = c.V0;
        if ((tableTarget) <= 2149305204u)
        {
            if ((tableTarget) <= 2149305064u)
            {
                if ((tableTarget) == 2149304996u)
                {
                    goto L8;
                }
                if ((tableTarget) == 2149305064u)
                {
                    goto L9;
                }
            }
            else
            {
                if ((tableTarget) == 2149305112u)
                {
                    goto L10;
                }
                if ((tableTarget) == 2149305204u)
                {
                    goto L11;
                }
            }
        }
        else
        {
            if ((tableTarget) <= 2149305392u)
            {
                if ((tableTarget) == 2149305300u)
                {
                    goto L12;
                }
                if ((tableTarget) == 2149305392u)
                {
                    goto L14;
                }
            }
            else
            {
                if ((tableTarget) == 2149305484u)
                {
                    goto L16;
                }
                if ((tableTarget) == 2149305536u)
                {
                    goto L17;
                }
            }
        }
        Call(c, m, c.V0);
        return;
        // Random direction: the low 16 bits of rand are the angle for rcos/rsin, and bit 0 picks a
        // left shift of 2 or 3, which scales the speed by 4 or 8; the y component is negated.
        L8:
        c.RA = 2149305004u;
        SoTN_main.rand(c, m);
        c.S0 = c.V0;
        c.S1 = c.S0 << 16;
        c.S1 = unchecked((uint)(int)c.S1 >> 16);
        c.A0 = c.S1;
        c.S0 = c.S0 & 1u;
        c.S0 = c.S0 + 2u;
        c.RA = 2149305032u;
        SoTN_main.rcos(c, m);
        c.A0 = c.S1;
        c.V0 = c.V0 << (int)((int)c.S0 & 31);
        mem.WriteU32(c.S2 + 24u, c.V0);
        c.RA = 2149305048u;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 << (int)((int)c.S0 & 31);
        c.V0 = 0u - c.V0;
        mem.WriteU32(c.S2 + 28u, c.V0);
        goto L17;
        // Each velocity component is (rand & 511) - 256, in -256..255, shifted left 8; for example
        // 300 gives 44, which is stored as 11264.
        L9:
        c.RA = 2149305072u;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 511u;
        c.V0 = c.V0 - 256u;
        c.V0 = c.V0 << 8;
        mem.WriteU32(c.S2 + 24u, c.V0);
        c.RA = 2149305092u;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 511u;
        c.V0 = c.V0 - 256u;
        c.V0 = c.V0 << 8;
        mem.WriteU32(c.S2 + 28u, c.V0);
        goto L17;
        // Offsets x by (rand & 15) - 7, in -7..8, and y by minus (rand & 15).
        L10:
        c.RA = 2149305120u;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 15u;
        c.V0 = c.S7 + c.V0;
        c.V0 = c.V0 - 7u;
        mem.WriteU16(c.S2 + 18u, (ushort)c.V0);
        c.RA = 2149305140u;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 15u;
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S2 + 22u, (ushort)c.V0);
        c.RA = 2149305156u;
        SoTN_main.rand(c, m);
        // V1 becomes 0xFFFF4000, that is -49152, so vy = -49152 - (rand & 32767), between -49152
        // and -81919.
        c.V1 = unchecked((uint)-65536);
        c.V1 = c.V1 | 16384u;
        c.V0 = c.V0 & 32767u;
        c.V1 = c.V1 - c.V0;
        mem.WriteU32(c.S2 + 28u, c.V1);
        // If entity word +140 is nonzero, it is a pointer whose word +8 becomes vx; otherwise +24
        // keeps whatever it already held.
        c.V0 = mem.ReadU32(c.S3 + 140u);
        if (c.V0 == 0u)
        {
            goto L13;
        }
        c.V0 = mem.ReadU32(c.V0 + 8u);
        mem.WriteU32(c.S2 + 24u, c.V0);
        goto L13;
        // Offsets x by -16..15 and y by -20..11; one random value masked to 0..31 indexes two
        // 32-entry word tables 128 bytes apart, so vx and vy come as a matched pair.
        L11:
        c.RA = 2149305212u;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 31u;
        c.V0 = c.S7 + c.V0;
        c.V0 = c.V0 - 16u;
        mem.WriteU16(c.S2 + 18u, (ushort)c.V0);
        c.RA = 2149305232u;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 31u;
        c.V0 = c.S6 + c.V0;
        c.V0 = c.V0 - 20u;
        mem.WriteU16(c.S2 + 22u, (ushort)c.V0);
        c.RA = 2149305252u;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 31u;
        c.V0 = c.V0 << 2;
        c.At = 2149384192u;
        c.At = c.At + c.V0;
        c.V1 = mem.ReadU32(c.At + 4552u);
        mem.WriteU32(c.S2 + 24u, c.V1);
        c.At = 2149384192u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 4680u);
        mem.WriteU32(c.S2 + 28u, c.V0);
        goto L17;
        // Re-reads entity +2/+6 instead of using S7/S6; the offsets are -8..7 for x and -4..11 for
        // y, and vy is rand + 32768.
        L12:
        c.RA = 2149305308u;
        SoTN_main.rand(c, m);
        c.V1 = mem.ReadU16(c.S3 + 2u);
        c.V0 = c.V0 & 15u;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 - 8u;
        mem.WriteU16(c.S2 + 18u, (ushort)c.V1);
        c.RA = 2149305332u;
        SoTN_main.rand(c, m);
        c.V1 = mem.ReadU16(c.S3 + 6u);
        c.V0 = c.V0 & 15u;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 - 4u;
        mem.WriteU16(c.S2 + 22u, (ushort)c.V1);
        c.RA = 2149305356u;
        SoTN_main.rand(c, m);
        c.V1 = 32768u;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S2 + 28u, c.V0);
        // Nodes of the L10 and L12 kinds get a timer of 16..31 at +36, which L29 counts down in
        // step 1.
        L13:
        c.RA = 2149305376u;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 15u;
        c.V0 = c.V0 + 16u;
        mem.WriteU16(c.S2 + 36u, (ushort)c.V0);
        goto L17;
        // vy depends on the node number n in S4: below 10 it is -(3n²·2048 + 8192), and from 10 up
        // it is 3(n-10)²·2048 + 8192; n = 2 gives -32768 and n = 12 gives +32768. The timer at +36
        // is fixed at 63.
        L14:
        c.V0 = (int)c.S4 < 10 ? 1u : 0u;
        mem.WriteU16(c.S2 + 18u, (ushort)c.S7);
        if (c.V0 == 0u)
        {
            mem.WriteU16(c.S2 + 22u, (ushort)c.S6);
        }
        else
        {
            mem.WriteU16(c.S2 + 22u, (ushort)c.S6);
            // The square goes through LO/HI as a signed 64-bit multiply, and only LO is used
            // afterwards.
            var product_0 = (long)(int)c.S4 * (long)(int)c.S4;
            c.LO = (uint)product_0; c.HI = (uint)(product_0 >> 32);

            c.V1 = c.LO;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 11;
            c.V0 = c.V0 + 8192u;
            c.V0 = 0u - c.V0;
            goto L15;
        }
        c.V0 = c.S4 - 10u;
        var product_1 = (long)(int)c.V0 * (long)(int)c.V0;
        c.LO = (uint)product_1; c.HI = (uint)(product_1 >> 32);

        c.V1 = c.LO;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 11;
        c.V0 = c.V0 + 8192u;
        L15:
        mem.WriteU32(c.S2 + 28u, c.V0);
        c.V0 = 63u;
        mem.WriteU16(c.S2 + 36u, (ushort)c.V0);
        goto L17;
        // vx is (rand - 16384) shifted right one place arithmetically, and vy is -(24576 + (rand &
        // 8191)); +48 gets a delay of 4n, so the fourth node (n = 3) waits 12 calls in L31 before
        // moving.
        L16:
        mem.WriteU16(c.S2 + 18u, (ushort)c.S7);
        mem.WriteU16(c.S2 + 22u, (ushort)c.S6);
        c.RA = 2149305496u;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 - 16384u;
        c.V0 = unchecked((uint)(int)c.V0 >> 1);
        mem.WriteU32(c.S2 + 24u, c.V0);
        c.RA = 2149305512u;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 8191u;
        c.V0 = c.V0 + 24576u;
        c.V0 = 0u - c.V0;
        mem.WriteU32(c.S2 + 28u, c.V0);
        c.V0 = c.S4 << 2;
        mem.WriteU16(c.S2 + 48u, (ushort)c.V0);
        // Copies the coordinates into +8/+10 and record bytes +1..+5 into node bytes +4, +5, +6,
        // +12 and +13, then follows the link and counts the node.
        L17:
        c.V0 = mem.ReadU16(c.S2 + 18u);
        c.V1 = mem.ReadU16(c.S2 + 22u);
        mem.WriteU16(c.S2 + 8u, (ushort)c.V0);
        mem.WriteU16(c.S2 + 10u, (ushort)c.V1);
        c.V0 = mem.ReadU8(c.S5 + 1u);
        mem.WriteU8(c.S2 + 4u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S5 + 2u);
        mem.WriteU8(c.S2 + 5u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S5 + 3u);
        mem.WriteU8(c.S2 + 6u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S5 + 4u);
        mem.WriteU8(c.S2 + 12u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S5 + 5u);
        mem.WriteU8(c.S2 + 13u, (byte)c.V0);
        c.S2 = mem.ReadU32(c.S2);
        c.S4 = c.S4 + 1u;
        goto L7;
        // Setting the step to 1 makes the next call take the L19 update path.
        L18:
        c.V0 = mem.ReadU16(c.S3 + 44u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
        goto L35;
        // Kind 4 goes straight to the shared countdown of +124. Kinds 3 and 6 to 8 first pass L20,
        // which decrements +124 and destroys at zero, then fall into the shared countdown, so they
        // lose two per call. Kind 5, kinds below 3 and kinds 9 and up skip the countdown and go to
        // L23.
        L19:
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 10u);
        if (c.V1 == c.V0)
        {
            c.V0 = (int)c.V1 < 5 ? 1u : 0u;
        }
        else
        {
            c.V0 = (int)c.V1 < 5 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = 3u;
            }
            else
            {
                c.V0 = 3u;
                if (c.V1 != c.V0)
                {
                    goto L23;
                }
                goto L20;
            }
            c.V0 = (int)c.V1 < 9 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = (int)c.V1 < 6 ? 1u : 0u;
                goto L23;
            }
            c.V0 = (int)c.V1 < 6 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                goto L23;
            }
            L20:
            c.V0 = mem.ReadU16(c.S3 + 124u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S3 + 124u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            // Shifting left 16 keeps only the stored halfword, so the test is whether that
            // halfword reached 0.
            if (c.V0 == 0u)
            {
                goto L28;
            }
        }
        c.V0 = mem.ReadU16(c.S3 + 124u);
        c.V0 = c.V0 - 1u;
        mem.WriteU16(c.S3 + 124u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = unchecked((uint)(int)c.V0 >> 16);
        // A nonzero remaining count goes in A2 to L22 and L30; a count of zero destroys the
        // entity.
        if (c.V0 != 0u)
        {
            c.A2 = c.V0;
            goto L22;
        }
        c.A2 = c.V0;
        goto L28;
        // Step 1's walk ends at the terminal node, which is cleared the same way as in L3, and
        // returns without changing the step.
        L21:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.S2 + 50u);
        mem.WriteU8(c.S2 + 12u, (byte)0u);
        mem.WriteU16(c.S2 + 8u, (ushort)0u);
        mem.WriteU16(c.S2 + 10u, (ushort)0u);
        c.V0 = c.V0 & 65527u;
        mem.WriteU16(c.S2 + 50u, (ushort)c.V0);
        goto L35;
        // Maps the remaining count to A3, which L30 writes to node bytes +12 and +13: 9 or more
        // gives 3, 4 to 8 gives 2, and below 4 gives 1.
        L22:
        c.V0 = (int)c.A2 < 9 ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.A3 = 3u;
        }
        else
        {
            c.A3 = 3u;
            c.A3 = 2u;
        }
        c.V0 = (int)c.A2 < 4 ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.A3 = c.A3 - 1u;
        }
        // Recomputes the first node as 52 × index plus the array base, exactly as setup does.
        L23:
        c.V0 = mem.ReadU32(c.S3 + 100u);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        c.S2 = c.V1 + c.V0;
        L24:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU32(c.S2);
        if (c.V0 == 0u)
        {
            goto L21;
        }
        // Each node's position is reloaded from its +8/+10 copies into +18/+22 before it moves.
        c.V0 = mem.ReadU16(c.S2 + 8u);
        c.V1 = mem.ReadU16(c.S2 + 10u);
        mem.WriteU16(c.S2 + 18u, (ushort)c.V0);
        mem.WriteU16(c.S2 + 22u, (ushort)c.V1);
        // Kinds 0 to 8 pick a movement routine through a third table; any other kind only
        // refreshes +8/+10 at L34.
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 10u);
        c.V0 = c.V1 < 9u ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
            goto L34;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149187584u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 28080u);
        tableTarget = c.V0;
        if ((tableTarget) <= 2149306128u)
        {
            if ((tableTarget) == 2149305948u)
            {
                goto L25;
            }
            if ((tableTarget) == 2149306020u)
            {
                goto L26;
            }
            if ((tableTarget) == 2149306128u)
            {
                goto L29;
            }
        }
        else
        {
            if ((tableTarget) == 2149306172u)
            {
                goto L30;
            }
            if ((tableTarget) == 2149306296u)
            {
                goto L31;
            }
            if ((tableTarget) == 2149306476u)
            {
                goto L34;
            }
        }
        Call(c, m, c.V0);
        return;
        // Adds the velocity to the position and lowers bytes +4, +5 and +6 by 6 each, since adding
        // 250 wraps modulo 256.
        L25:
        c.V0 = mem.ReadU32(c.S2 + 20u);
        c.A0 = mem.ReadU32(c.S2 + 28u);
        c.V1 = mem.ReadU32(c.S2 + 16u);
        c.A1 = mem.ReadU32(c.S2 + 24u);
        c.V0 = c.V0 + c.A0;
        mem.WriteU32(c.S2 + 20u, c.V0);
        c.V0 = mem.ReadU8(c.S2 + 4u);
        c.V1 = c.V1 + c.A1;
        mem.WriteU32(c.S2 + 16u, c.V1);
        c.V1 = mem.ReadU8(c.S2 + 5u);
        c.V0 = c.V0 + 250u;
        mem.WriteU8(c.S2 + 4u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + 6u);
        c.V1 = c.V1 + 250u;
        mem.WriteU8(c.S2 + 5u, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S2 + 4u);
        c.V0 = c.V0 + 250u;
        goto L27;
        // Same as L25, but after the move vy grows by 10240 each call, and the bytes fall by 3.
        L26:
        c.V0 = mem.ReadU32(c.S2 + 20u);
        c.V1 = mem.ReadU32(c.S2 + 28u);
        c.A0 = mem.ReadU32(c.S2 + 24u);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S2 + 20u, c.V0);
        c.V0 = mem.ReadU32(c.S2 + 16u);
        c.V1 = mem.ReadU32(c.S2 + 28u);
        c.V0 = c.V0 + c.A0;
        mem.WriteU32(c.S2 + 16u, c.V0);
        c.V0 = mem.ReadU8(c.S2 + 4u);
        c.V1 = c.V1 + 10240u;
        mem.WriteU32(c.S2 + 28u, c.V1);
        c.V1 = mem.ReadU8(c.S2 + 5u);
        c.V0 = c.V0 + 253u;
        mem.WriteU8(c.S2 + 4u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + 6u);
        c.V1 = c.V1 + 253u;
        mem.WriteU8(c.S2 + 5u, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S2 + 4u);
        c.V0 = c.V0 + 253u;
        // Tests the updated byte +4: a value of 0 to 7 destroys the whole entity. For example, 12
        // lowered by 6 gives 6.
        L27:
        c.V1 = c.V1 < 8u ? 1u : 0u;
        if (c.V1 == 0u)
        {
            mem.WriteU8(c.S2 + 6u, (byte)c.V0);
            goto L34;
        }
        mem.WriteU8(c.S2 + 6u, (byte)c.V0);
        // Destroys the entity in S3 and exits through the restore; when reached from L27 the walk
        // stops midway, so later nodes are not moved on this call.
        L28:
        c.A0 = c.S3;
        c.RA = 2149306120u;
        DestroyEntity_bo6(c, m);
        goto L35;
        // Only y moves here; the +36 timer drops by one, and once its 16-bit value goes negative,
        // L32 sets flag bit 3.
        L29:
        c.V0 = mem.ReadU32(c.S2 + 20u);
        c.A0 = mem.ReadU32(c.S2 + 28u);
        c.V1 = mem.ReadU16(c.S2 + 36u);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 - 1u;
        mem.WriteU16(c.S2 + 36u, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        if ((int)c.V1 >= 0)
        {
            mem.WriteU32(c.S2 + 20u, c.V0);
            goto L34;
        }
        mem.WriteU32(c.S2 + 20u, c.V0);
        goto L32;
        // Moves by the current velocity, then reduces vy by vy>>5; for example 32768 becomes
        // 31744.
        L30:
        c.V0 = mem.ReadU32(c.S2 + 16u);
        c.V1 = mem.ReadU32(c.S2 + 24u);
        c.A0 = mem.ReadU32(c.S2 + 28u);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S2 + 16u, c.V0);
        c.V0 = mem.ReadU32(c.S2 + 20u);
        c.V1 = mem.ReadU32(c.S2 + 28u);
        c.V0 = c.V0 + c.A0;
        mem.WriteU32(c.S2 + 20u, c.V0);
        c.V0 = (uint)((int)c.V1 >> 5);
        c.V1 = c.V1 - c.V0;
        // When the count in A2 is a multiple of 8, both velocities are halved; if bit 5 (32) is
        // also set, vy is quartered instead, and a count of exactly 24 overwrites the whole
        // halfword +50 with 2.
        c.V0 = c.A2 & 7u;
        if (c.V0 != 0u)
        {
            mem.WriteU32(c.S2 + 28u, c.V1);
        }
        else
        {
            mem.WriteU32(c.S2 + 28u, c.V1);
            c.V0 = mem.ReadU32(c.S2 + 24u);
            c.V1 = mem.ReadU32(c.S2 + 28u);
            c.V0 = unchecked((uint)(int)c.V0 >> 1);
            mem.WriteU32(c.S2 + 24u, c.V0);
            c.V0 = unchecked((uint)(int)c.V1 >> 1);
            mem.WriteU32(c.S2 + 28u, c.V0);
            c.V0 = c.A2 & 32u;
            if (c.V0 == 0u)
            {
                c.V0 = unchecked((uint)(int)c.V1 >> 2);
            }
            else
            {
                c.V0 = unchecked((uint)(int)c.V1 >> 2);
                mem.WriteU32(c.S2 + 28u, c.V0);
            }
            c.V0 = 24u;
            if (c.A2 != c.V0)
            {
                c.V0 = 2u;
            }
            else
            {
                c.V0 = 2u;
                mem.WriteU16(c.S2 + 50u, (ushort)c.V0);
            }
        }
        mem.WriteU8(c.S2 + 13u, (byte)c.A3);
        mem.WriteU8(c.S2 + 12u, (byte)c.A3);
        goto L34;
        // A nonzero delay at +48 is only decremented (L33); at zero the node clears bit 3, dims
        // bytes +4..+6 by 1 and moves by its velocity.
        L31:
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 48u);
        if (c.V0 != 0u)
        {
            c.V1 = c.V0;
            goto L33;
        }
        c.V1 = c.V0;
        c.V0 = mem.ReadU16(c.S2 + 50u);
        c.V1 = mem.ReadU8(c.S2 + 4u);
        c.A0 = mem.ReadU32(c.S2 + 28u);
        c.A1 = mem.ReadU32(c.S2 + 24u);
        c.V0 = c.V0 & 65527u;
        mem.WriteU16(c.S2 + 50u, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.S2 + 5u);
        c.V1 = c.V1 + 255u;
        mem.WriteU8(c.S2 + 4u, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S2 + 6u);
        c.V0 = c.V0 + 255u;
        mem.WriteU8(c.S2 + 5u, (byte)c.V0);
        c.V0 = mem.ReadU32(c.S2 + 20u);
        c.V1 = c.V1 + 255u;
        mem.WriteU8(c.S2 + 6u, (byte)c.V1);
        c.V1 = mem.ReadU32(c.S2 + 16u);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 + c.A1;
        mem.WriteU32(c.S2 + 20u, c.V0);
        mem.WriteU32(c.S2 + 16u, c.V1);
        // If the global word G is nonzero, the node stays unflagged only while its y at +22 is
        // greater than a global halfword minus G plus 25; otherwise, or when G is 0, L32 sets bit
        // 3.
        c.V1 = 2148073472u;
        c.V1 = mem.ReadU32(c.V1 + 29768u);
        if (c.V1 != 0u)
        {
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 25310u);
            c.V0 = c.V0 - c.V1;
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 22u);
            c.V0 = c.V0 + 25u;
            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                goto L34;
            }
        }
        L32:
        c.V0 = mem.ReadU16(c.S2 + 50u);
        c.V0 = c.V0 | 8u;
        mem.WriteU16(c.S2 + 50u, (ushort)c.V0);
        goto L34;
        L33:
        c.V0 = c.V1 - 1u;
        mem.WriteU16(c.S2 + 48u, (ushort)c.V0);
        // Writes the moved position back to +8/+10, then follows the link to the next node.
        L34:
        c.V0 = mem.ReadU16(c.S2 + 18u);
        c.V1 = mem.ReadU16(c.S2 + 22u);
        mem.WriteU16(c.S2 + 8u, (ushort)c.V0);
        mem.WriteU16(c.S2 + 10u, (ushort)c.V1);
        c.S2 = mem.ReadU32(c.S2);
        goto L24;
        // Restores the registers from the slots saved on entry and pops the 104-byte frame.
        L35:
        c.RA = mem.ReadU32(c.SP + 96u);
        c.S7 = mem.ReadU32(c.SP + 92u);
        c.S6 = mem.ReadU32(c.SP + 88u);
        c.S5 = mem.ReadU32(c.SP + 84u);
        c.S4 = mem.ReadU32(c.SP + 80u);
        c.S3 = mem.ReadU32(c.SP + 76u);
        c.S2 = mem.ReadU32(c.SP + 72u);
        c.S1 = mem.ReadU32(c.SP + 68u);
        c.S0 = mem.ReadU32(c.SP + 64u);
        c.SP = c.SP + 104u;
    }
}
