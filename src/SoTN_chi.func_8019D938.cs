/*
 * Runs per-frame game logic on a register set held in CpuContext and on the address space behind
 * PSMemory. Update_chi_Impl counts down 32 halfword timers and one delayed-call word. It then
 * walks 192 slots of 0xBC bytes from 0x800762D8, culls and filters each slot, and calls the slot's
 * function pointer through Dispatcher.Call. EntityFallingStep is a step machine on one record: it
 * waits for a trigger, builds a linked node chain, moves and rebounds, and finally replaces
 * itself; each frame it passes the active nodes to UpdateDustParticles. Random_chi supplies the
 * random offsets used to scatter those nodes. Arguments, results and return addresses travel in
 * the context registers, and the methods that use a stack frame restore their saved registers from
 * SP.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_chi {
    /// <summary>
    /// Expects S2 to hold a record address and SP to point at a 0x38-byte frame with S0–S6 and RA
    /// saved at offsets 24–52. It runs the same chain walk and tail reset as the l7 block of
    /// EntityFallingStep, then restores those registers and pops the frame, so it must only be
    /// entered where such a frame exists.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019D938(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // The word at +124 points to a header whose first word links to the first node; zero means
        // no chain, which skips both the walk and the reset.
        c.V0 = a.ReadU32(c.S2 + 124u);
        if (c.V0 != 0u) {
            c.S0 = a.ReadU32(c.V0);
            if (c.S0 != 0u) {
                do {
                    Interrupts.Poll(c, m);
                    // Only nodes whose byte at +43 is nonzero go to UpdateDustParticles; each
                    // node's first word links to the next, and a zero link ends the walk.
                    c.V0 = a.ReadU8(c.S0 + 43u);
                    if (c.V0 != 0u) {
                        c.A0 = c.S0;
                        c.RA = 0x8019D970u;
                        UpdateDustParticles(c,m);
                    }
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            // The node pointer at +136 (EntityFallingStep leaves the last chain node there) has
            // bytes 12–13 and halfwords 8–10 cleared and its +50 halfword set to 2 on every frame
            // the chain exists.
            c.S0 = a.ReadU32(c.S2 + 136u);
            c.V0 = 2u;
            a.WriteU8(c.S0 + 13u, (byte)0);
            a.WriteU8(c.S0 + 12u, (byte)0);
            a.WriteU16(c.S0 + 10u, (ushort)0);
            a.WriteU16(c.S0 + 8u, (ushort)0);
            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
        }
        // SP is released last because every restore reads relative to it.
        c.RA = a.ReadU32(c.SP + 52u);
        c.S6 = a.ReadU32(c.SP + 48u);
        c.S5 = a.ReadU32(c.SP + 44u);
        c.S4 = a.ReadU32(c.SP + 40u);
        c.S3 = a.ReadU32(c.SP + 36u);
        c.S2 = a.ReadU32(c.SP + 32u);
        c.S1 = a.ReadU32(c.SP + 28u);
        c.S0 = a.ReadU32(c.SP + 24u);
        c.SP = c.SP + 0x38u;
    }
    /// <summary>
    /// Frame epilogue only: restores RA and S0–S6 from offsets 24–52 and releases 0x38 bytes,
    /// assuming the same frame layout as func_8019D938.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019D99C(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.RA = a.ReadU32(c.SP + 52u);
        c.S6 = a.ReadU32(c.SP + 48u);
        c.S5 = a.ReadU32(c.SP + 44u);
        c.S4 = a.ReadU32(c.SP + 40u);
        c.S3 = a.ReadU32(c.SP + 36u);
        c.S2 = a.ReadU32(c.SP + 32u);
        c.S1 = a.ReadU32(c.SP + 28u);
        c.S0 = a.ReadU32(c.SP + 24u);
        c.SP = c.SP + 0x38u;
    }
    /// <summary>
    /// Advances the record in A0 by one frame, with the halfword at +44 as the step. Step 0
    /// initialises and falls straight into the step-1 test, step 1 waits for a trigger, step 2
    /// builds the node chain, step 3 moves and rebounds, and any other value only updates the
    /// chain. The step only ever rises by one, at l1; step 3 never advances and ends in
    /// DestroyEntity_chi instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityFallingStep(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // The 0x60-byte frame holds S0–S5 and RA at 64–88, plus a result buffer at SP+16 that the
        // callback loaded from 0x80040000 - 0x3844 fills; bit 0 of its first word and its halfword
        // at offset 24 are read back.
        c.SP = c.SP - 0x60u;
        a.WriteU32(c.SP + 68u, c.S1);
        // S1 keeps the record address for the whole method, because A0 is overwritten before each
        // call.
        c.S1 = c.A0;
        a.WriteU32(c.SP + 88u, c.RA);
        a.WriteU32(c.SP + 84u, c.S5);
        a.WriteU32(c.SP + 80u, c.S4);
        a.WriteU32(c.SP + 76u, c.S3);
        a.WriteU32(c.SP + 72u, c.S2);
        a.WriteU32(c.SP + 64u, c.S0);
        c.V1 = a.ReadU16(c.S1 + 44u);
        c.V0 = 1u;
        // Step 1 skips the setup and goes straight to the trigger test.
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto l7;
                }
            } else {
                // Step 2 goes to l0 and step 3 to l2; any higher step goes straight to the chain
                // update at l7.
                c.V0 = 0x2u;
                if (c.V1 == c.V0) {
                    c.V0 = 0x3u;
                    goto l0;
                }
                c.V0 = 0x3u;
                if (c.V1 != c.V0) {
                    goto l7;
                }
                goto l2;
            }
            // Step 0: if the global byte at 0x80040000 - 0x41C1 is already set, the record is
            // destroyed at once. A record reaching step 0 after a trigger has set that byte
            // therefore never initialises.
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU8(c.V0 - 0x41C1u);
            if (c.V0 != 0u) {
                goto l3;
            }
            // InitializeEntity_chi gets the address 0x8018067C. Afterwards bit 4 of byte +25 is
            // set, +86 is cleared, and 0x233 is written at +0x41A of the record that the word at
            // 0x80073084 points to.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x67Cu;
            c.RA = 0x8019DA54u;
            InitializeEntity_chi(c, m);
            c.V0 = a.ReadU8(c.S1 + 25u);
            a.WriteU16(c.S1 + 86u, (ushort)0u);
            c.V0 = c.V0 | 4u;
            a.WriteU8(c.S1 + 25u, (byte)c.V0);
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32(c.V1 + 0x3084u);
            c.V0 = 0x233u;
            a.WriteU16(c.V1 + 0x41Au, (ushort)c.V0);
        }
        // Two pairs of signed 16-bit globals are summed into V0 and A1, and each sum is tested
        // against a window.
        c.S4 = 0x80070000u;
        c.S4 = (uint)(short)a.ReadU16(c.S4 + 0x33DAu);
        c.S2 = 0x80070000u;
        c.S2 = (uint)(short)a.ReadU16(c.S2 + 0x33DEu);
        c.V0 = 0x80070000u;
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x308Eu);
        c.V1 = 0x80070000u;
        c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x3092u);
        c.V0 = c.S4 + c.V0;
        c.A1 = c.S2 + c.V1;
        // An unsigned compare after subtracting makes one range test: sum - 0xC8 < 0x18 holds only
        // for sums 200..223, while 199 wraps to 0xFFFFFFFF and fails.
        c.V0 = c.V0 - 0xC8u;
        c.V0 = (uint)(c.V0 < 0x18u ? 1 : 0);
        if (c.V0 == 0u) {
            c.A1 = c.A1 - 0x1D0u;
            goto l7;
        }
        // By the same trick, A1 - 0x1D0 < 0x40 admits 464..527.
        c.A1 = c.A1 - 0x1D0u;
        c.V0 = (uint)(c.A1 < 0x40u ? 1 : 0);
        if (c.V0 == 0u) {
            goto l7;
        }
        // Bit 0 of the word at 0x80072F20 must also be set. Only then is the global byte set to 1,
        // which stops later step-0 records, and the step advanced to 2.
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU32(c.V0 + 0x2F20u);
        c.V0 = c.V0 & 0x1u;
        if (c.V0 == 0u) {
            c.V0 = 0x1u;
            goto l7;
        }
        c.V0 = 0x1u;
        c.At = 0x80040000u;
        a.WriteU8(c.At - 0x41C1u, (byte)c.V0);
        goto l1;
        // Step 2: writes 0x24 to +86, clears the halfword that step 0 set to 0x233, and calls two
        // pointers from the table below 0x80040000; the second returns a 16-bit index or -1.
        l0:
        c.V0 = 0x24u;
        a.WriteU16(c.S1 + 86u, (ushort)c.V0);
        c.V0 = 0x80070000u;
        c.V0 = a.ReadU32(c.V0 + 0x3084u);
        a.WriteU16(c.V0 + 0x41Au, (ushort)0u);
        c.V0 = 0x80040000u;
        c.V0 = a.ReadU32(c.V0 - 0x3824u);
        c.A0 = 0x644u;
        c.RA = 0x8019DB0Cu;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x11u;
        c.V0 = 0x80040000u;
        c.V0 = a.ReadU32(c.V0 - 0x3820u);
        c.A1 = 0x60u;
        c.RA = 0x8019DB24u;
        Dispatcher.Call(c, m, c.V0);
        // Sign-extending the low half makes a 0xFFFF return compare equal to -1.
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        // A -1 result stores zero into +124 and +128 further down, so no chain is built or
        // updated, but the step still advances.
        if (c.A0 == c.V0) {
            c.V0 = c.A0 << 1;
        } else {
            // The shifts and adds compute index * 52 through 2i, 3i, 12i, 13i and 52i; index 3
            // gives 156, so the header is 0x80086FEC + 156 = 0x80087088.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FEC;
            c.S0 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V1 = a.ReadU16(c.S1 + 2u);
            // The index goes to +100 and the header address to +124, and bit 0x800000 is set in
            // the flag word at +52.
            a.WriteU32(c.S1 + 100u, c.A0);
            c.A0 = 0x800000u;
            a.WriteU32(c.S1 + 124u, c.S0);
            c.V0 = c.V0 | c.A0;
            // The header's +8 takes the record's +2 halfword plus 8, and its +10 takes +6 minus 8;
            // step 3 scatters nodes around these values, and the header's +50 is set to 10.
            c.V1 = c.V1 + 8u;
            a.WriteU32(c.S1 + 52u, c.V0);
            a.WriteU16(c.S0 + 8u, (ushort)c.V1);
            c.V0 = a.ReadU16(c.S1 + 6u);
            c.V1 = 0xAu;
            a.WriteU16(c.S0 + 50u, (ushort)c.V1);
            c.V0 = c.V0 - 8u;
            a.WriteU16(c.S0 + 10u, (ushort)c.V0);
            // Each node is reset to inactive (+43 = 0) with fixed bytes 4–6 and 12–13 and fixed
            // halfwords 38 and 50. +136 is rewritten on each pass, so it ends holding the last
            // node; with an empty chain +136 is left as it was.
            c.S0 = a.ReadU32(c.S0);
            if (c.S0 == 0u) {
                c.V1 = 0x60u;
            } else {
                c.V1 = 0x60u;
                c.A2 = 0x20u;
                c.V0 = 0x1u;
                c.A1 = 0xC0u;
                c.A0 = 0x8u;
                do {
                    Interrupts.Poll(c, m);
                    a.WriteU8(c.S0 + 43u, (byte)0x0u);
                    a.WriteU8(c.S0 + 4u, (byte)c.V1);
                    a.WriteU8(c.S0 + 5u, (byte)c.V1);
                    a.WriteU8(c.S0 + 6u, (byte)c.A2);
                    a.WriteU8(c.S0 + 13u, (byte)c.V0);
                    a.WriteU8(c.S0 + 12u, (byte)c.V0);
                    a.WriteU16(c.S0 + 38u, (ushort)c.A1);
                    a.WriteU16(c.S0 + 50u, (ushort)c.A0);
                    a.WriteU32(c.S1 + 136u, c.S0);
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            // +128 = 32 is how many frames step 3 spends activating nodes, two attempts per frame.
            c.V0 = 0x20u;
            a.WriteU32(c.S1 + 128u, c.V0);
            goto l1;
        }
        // Reached only when the second call returned -1.
        a.WriteU32(c.S1 + 128u, 0u);
        a.WriteU32(c.S1 + 124u, 0u);
        // The one place the step advances: +44 rises by one and the frame continues with the chain
        // update.
        l1:
        c.V0 = a.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto l7;
        // Step 3: MoveEntity_chi runs first, then +30 drops by 0x20 and the word at +12 grows by
        // 0x4000 every frame.
        l2:
        c.RA = 0x8019DC10u;
        MoveEntity_chi(c, m);
        // The callback receives the signed +2 halfword in A0, the signed +6 halfword plus 9 in A1,
        // the buffer in A2 and 0 in A3. S4 keeps the +2 value for the side probe.
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.S4 = (uint)(short)a.ReadU16(c.S1 + 2u);
        c.V0 = a.ReadU16(c.S1 + 30u);
        c.V1 = a.ReadU32(c.S1 + 12u);
        c.A1 = (uint)(short)a.ReadU16(c.S1 + 6u);
        c.A0 = c.S4;
        c.V0 = c.V0 - 0x20u;
        c.V1 = c.V1 + 0x4000u;
        a.WriteU16(c.S1 + 30u, (ushort)c.V0);
        a.WriteU32(c.S1 + 12u, c.V1);
        c.V0 = 0x80040000u;
        c.V0 = a.ReadU32(c.V0 - 0x3844u);
        c.A1 = c.A1 + 9u;
        c.RA = 0x8019DC50u;
        Dispatcher.Call(c, m, c.V0);
        // With bit 0 of the first result word clear, only the node activation at l6 and the chain
        // update run.
        c.V0 = a.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 0x1u;
        if (c.V0 == 0u) {
            goto l6;
        }
        // On a hit, if +6 plus the global at 0x80073092 is 961 or more (signed), the record spawns
        // a replacement and destroys itself; otherwise it rebounds at l4.
        c.V0 = 0x80070000u;
        c.V0 = (uint)(short)a.ReadU16(c.V0 + 0x3092u);
        c.V1 = (uint)(short)a.ReadU16(c.S1 + 6u);
        c.A1 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.A1 < 0x3C1 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = 0x55550000u;
            goto l4;
        }
        c.V0 = 0x55550000u;
        // AllocEntity_chi gets 0x8007D858 and 0x8007EFD8, which are slot 160 of the area
        // Update_chi_Impl walks and that area's end (0x1780 / 0xBC = 32 slots).
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 0x27A8;
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x8019DC94u;
        AllocEntity_chi(c, m);
        c.S0 = c.V0;
        // A zero result skips creation, but the record is still destroyed.
        if (c.S0 == 0u) {
            c.A0 = 0x6u;
        } else {
            c.A0 = 0x6u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x8019DCACu;
            CreateEntityFromEntity_chi(c, m);
            c.V0 = 0x10u;
            a.WriteU16(c.S0 + 48u, (ushort)c.V0);
        }
        // Destroying jumps to l8, so the chain is not walked on this frame.
        l3:
        c.A0 = c.S1;
        c.RA = 0x8019DCBCu;
        DestroyEntity_chi(c, m);
        goto l8;
        l4:
        c.A0 = a.ReadU32(c.S1 + 12u);
        c.V0 = c.V0 | 0x5556u;
        c.A0 = 0u - c.A0;
        // Multiplying by 0x55555556, keeping HI and subtracting the sign word (A0 >> 31, which is
        // -1 for negatives) divides by 3 toward zero. For -0x30000 the high word is -0x10001, and
        // the correction gives -0x10000, so +12 becomes its negation over 3.
        long b = (long)(int)c.A0 * (long)(int)c.V0;
        c.LO = (uint)b;
        c.HI = (uint)(b >> 32);
        // The halfword at SP+40 (buffer offset 24) is added to the +6 halfword still in V1 and
        // stored back to +6; S2 keeps the sign-extended sum for the side probe.
        c.V0 = a.ReadU16(c.SP + 40u);
        c.V0 = c.V1 + c.V0;
        c.V1 = c.V0 << 16;
        c.S2 = (uint)((int)c.V1 >> 16);
        c.V1 = a.ReadU32(c.S1 + 8u);
        c.A0 = (uint)((int)c.A0 >> 31);
        a.WriteU16(c.S1 + 6u, (ushort)c.V0);
        c.V0 = c.HI;
        c.V0 = c.V0 - c.A0;
        // If the +8 word is zero, it becomes 0xFFFF4000 (-0xC000) with no side probe. Otherwise a
        // probe 12 to the side that +8's sign points to, and 2 above the new +6, decides whether
        // +8 is negated.
        if (c.V1 != 0u) {
            a.WriteU32(c.S1 + 12u, c.V0);
        } else {
            a.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = 0xFFFF0000u;
            c.V0 = c.V0 | 0x4000u;
            goto l5;
        }
        if ((int)c.V1 > 0) {
            c.S4 = c.S4 + 0xCu;
        } else {
            c.S4 = c.S4 - 0xCu;
        }
        c.A0 = c.S4;
        c.A1 = c.S2 - 0x2u;
        c.A2 = c.SP + 16u;
        c.V0 = 0x80040000u;
        c.V0 = a.ReadU32(c.V0 - 0x3844u);
        c.A3 = 0u;
        c.RA = 0x8019DD44u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 0x1u;
        if (c.V0 == 0u) {
            goto l6;
        }
        // A side hit reverses +8; for example, 0x8000 becomes 0xFFFF8000.
        c.V0 = a.ReadU32(c.S1 + 8u);
        c.V0 = 0u - c.V0;
        l5:
        a.WriteU32(c.S1 + 8u, c.V0);
        // While the +128 counter is nonzero, it is decremented and two nodes are requested; a zero
        // counter is left as it is.
        l6:
        c.V0 = a.ReadU32(c.S1 + 128u);
        if (c.V0 == 0u) {
            c.V0 = c.V0 - 0x1u;
        } else {
            c.V0 = c.V0 - 0x1u;
            c.S3 = 0x0u;
            c.S5 = 0x1u;
            c.S0 = a.ReadU32(c.S1 + 124u);
            a.WriteU32(c.S1 + 128u, c.V0);
            c.S4 = (uint)(short)a.ReadU16(c.S0 + 8u);
            c.S2 = (uint)(short)a.ReadU16(c.S0 + 10u);
            // Exactly two attempts per frame: S3 counts attempts, not successes, so a null from
            // FindFirstUnkPrim_chi still uses one.
            do {
                Interrupts.Poll(c, m);
                c.S0 = a.ReadU32(c.S1 + 124u);
                c.A0 = a.ReadU32(c.S0);
                c.RA = 0x8019DDA4u;
                FindFirstUnkPrim_chi(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.S3 = c.S3 + 0x1u;
                } else {
                    c.S3 = c.S3 + 0x1u;
                    // A found node is marked active (+43 = 1). Its +8 is set from base-3 to base+4
                    // using the low 3 random bits, and its +10 from base to base+15 using the low
                    // 4 bits.
                    a.WriteU8(c.S0 + 43u, (byte)c.S5);
                    a.WriteU8(c.S0 + 31u, (byte)0x0u);
                    c.RA = 0x8019DDBCu;
                    Random_chi(c, m);
                    c.V0 = c.V0 & 0x7u;
                    c.V0 = c.S4 + c.V0;
                    c.V0 = c.V0 - 0x3u;
                    a.WriteU16(c.S0 + 8u, (ushort)c.V0);
                    c.RA = 0x8019DDD0u;
                    Random_chi(c, m);
                    c.V0 = c.V0 & 0xFu;
                    c.V0 = c.S2 + c.V0;
                    a.WriteU16(c.S0 + 10u, (ushort)c.V0);
                }
                c.V0 = (uint)((int)c.S3 < 0x2 ? 1 : 0);
            } while (c.V0 != 0u);
        }
        // Shared tail: the same walk and reset as func_8019D938, but through S1, and it writes
        // through +136 whenever +124 is nonzero.
        l7:
        c.V0 = a.ReadU32(c.S1 + 124u);
        if (c.V0 != 0u) {
            c.S0 = a.ReadU32(c.V0);
            if (c.S0 != 0u) {
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU8(c.S0 + 43u);
                    if (c.V0 != 0u) {
                        c.A0 = c.S0;
                        c.RA = 0x8019DE20u;
                        UpdateDustParticles(c,m);
                    }
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            c.S0 = a.ReadU32(c.S1 + 136u);
            c.V0 = 0x2u;
            a.WriteU8(c.S0 + 13u, (byte)0x0u);
            a.WriteU8(c.S0 + 12u, (byte)0x0u);
            a.WriteU16(c.S0 + 10u, (ushort)0u);
            a.WriteU16(c.S0 + 8u, (ushort)0u);
            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
        }
        // The epilogue restores S0–S5 and RA and releases the 0x60 frame; the destroy path jumps
        // here directly.
        l8:
        c.RA = a.ReadU32(c.SP + 88u);
        c.S5 = a.ReadU32(c.SP + 84u);
        c.S4 = a.ReadU32(c.SP + 80u);
        c.S3 = a.ReadU32(c.SP + 76u);
        c.S2 = a.ReadU32(c.SP + 72u);
        c.S1 = a.ReadU32(c.SP + 68u);
        c.S0 = a.ReadU32(c.SP + 64u);
        c.SP = c.SP + 0x60u;
    }
    /// <summary>
    /// Steps the seed at 0x800978B8 to seed * 257 * 65537 + 1 (mod 2^32) with two shift-adds,
    /// stores it, and returns the top byte (0..255) in V0. From seed 1: 257 * 65537 = 0x01010101,
    /// plus 1 is 0x01010102, which returns 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Random_chi(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.V1 = 0x80090000u;
        c.V1 = a.ReadU32(c.V1 + 0x78B8u);
        c.V0 = c.V1 << 8;
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 0x1u;
        c.At = 0x80090000u;
        a.WriteU32(c.At + 0x78B8u, c.V0);
        c.V0 = c.V0 >> 24;
    }
    /// <summary>
    /// PreHook.Run gets WidescreenPatch.UpdateWide first; when it returns false, Update_chi_Impl
    /// does not run on this frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Update_chi(CpuContext c, IMemory m) {
        if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) return;
        Update_chi_Impl(c, m);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Update_chi_Impl(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 0x28u;
        c.A0 = 0x0u;
        c.A2 = 0x801B0000u;
        c.A2 = c.A2 - 0xC18u;
        c.A1 = 0xFFFFu;
        a.WriteU32(c.SP + 32u, c.RA);
        a.WriteU32(c.SP + 28u, c.S1);
        a.WriteU32(c.SP + 24u, c.S0);
        // A0 counts 0..31; shifting left 16 and right 15 sign-extends and doubles it into a
        // halfword offset from 0x801AF3E8.
        c.V0 = c.A0 << 16;
        do {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V1 = c.V0 + c.A2;
            c.V0 = a.ReadU16(c.V1);
            // Adding 0xFFFF decrements a nonzero entry in 16 bits, and zero entries are left
            // alone, so each timer stops at 0.
            if (c.V0 == 0u) {
                c.V0 = c.A0 + 0x1u;
            } else {
                c.V0 = c.A0 + 0x1u;
                c.V0 = a.ReadU16(c.V1);
                c.V0 = c.V0 + c.A1;
                a.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = c.A0 + 0x1u;
            }
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x20 ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.V0 = c.A0 << 16;
        } while (true);
        c.V0 = c.A0 << 16;
        // The word at 0x80097410 counts down. When a nonzero value reaches 0, the pointer at
        // 0x80040000 - 0x384C is called with the word at 0x80097414; a zero value stays zero and
        // calls nothing.
        c.V1 = 0x80090000u;
        c.V1 = c.V1 + 0x7410u;
        c.V0 = a.ReadU32(c.V1);
        if (c.V0 == 0u) {
            c.V0 = c.V0 - 0x1u;
        } else {
            c.V0 = c.V0 - 0x1u;
            if (c.V0 != 0u) {
                a.WriteU32(c.V1, c.V0);
            } else {
                a.WriteU32(c.V1, c.V0);
                c.A0 = 0x80090000u;
                c.A0 = a.ReadU32(c.A0 + 0x7414u);
                c.V0 = 0x80040000u;
                c.V0 = a.ReadU32(c.V0 - 0x384Cu);
                c.RA = 0x8019DF48u;
                Dispatcher.Call(c, m, c.V0);
            }
        }
        // S1 is the slot address and S0 stays S1 + 0x48. So S0 - 0x20 is slot +0x28 (the function
        // pointer), S0 - 0x1C is +0x2C, S0 - 0x14 is the flag word +0x34, and S0 - 0x46 and S0 -
        // 0x42 are +2 and +6.
        c.S1 = 0x80070000u;
        c.S1 = c.S1 + 0x62D8u;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 - 0x1028u;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        if (c.V0 == 0u) {
            c.S0 = c.S1 + 0x48u;
        } else {
            c.S0 = c.S1 + 0x48u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.S0 - 0x20u);
                // Slots with a null function pointer are skipped; slots whose +0x2C halfword is
                // zero are called with no culling or filtering.
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU16(c.S0 - 0x1Cu);
                    if (c.V0 != 0u) {
                        c.A1 = a.ReadU32(c.S0 - 0x14u);
                        // Flag bit 31 enables position culling, and a slot outside the window is
                        // destroyed. Bit 30 selects the tight window (+2 in -64..320, +6 in
                        // -64..288) and its absence the wide one (-128..384 and -128..352), using
                        // the add-and-mask trick.
                        if ((int)c.A1 >= 0) {
                            c.V0 = 0x2000000u;
                        } else {
                            c.V0 = 0x2000000u;
                            c.V0 = 0x40000000u;
                            c.V0 = c.A1 & c.V0;
                            c.A0 = a.ReadU16(c.S0 - 0x46u);
                            c.V1 = a.ReadU16(c.S0 - 0x42u);
                            if (c.V0 == 0u) {
                                c.V0 = c.A0 + 0x40u;
                            } else {
                                c.V0 = c.A0 + 0x40u;
                                c.V0 = c.V0 & 0xFFFFu;
                                c.V0 = (uint)(c.V0 < 0x181 ? 1 : 0);
                                if (c.V0 == 0u) {
                                    c.V0 = c.V1 + 0x40u;
                                    goto l1;
                                }
                                c.V0 = c.V1 + 0x40u;
                                c.V0 = c.V0 & 0xFFFFu;
                                c.V0 = (uint)(c.V0 < 0x161 ? 1 : 0);
                                if (c.V0 != 0u) {
                                    c.V0 = 0x2000000u;
                                    goto l0;
                                }
                                c.V0 = 0x2000000u;
                                goto l1;
                            }
                            // For example, +2 = 0xFFA0 (-96) gives 0x20 after adding 0x80 and
                            // masking, which is inside; +2 = 400 gives 0x210, not below 0x201, so
                            // the slot is destroyed.
                            c.V0 = c.A0 + 0x80u;
                            c.V0 = c.V0 & 0xFFFFu;
                            c.V0 = (uint)(c.V0 < 0x201 ? 1 : 0);
                            if (c.V0 == 0u) {
                                c.V0 = c.V1 + 0x80u;
                                goto l1;
                            }
                            c.V0 = c.V1 + 0x80u;
                            c.V0 = c.V0 & 0xFFFFu;
                            c.V0 = (uint)(c.V0 < 0x1E1 ? 1 : 0);
                            if (c.V0 == 0u) {
                                c.V0 = 0x2000000u;
                                goto l1;
                            }
                            c.V0 = 0x2000000u;
                        }
                        l0:
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0u) {
                            c.V0 = c.A1 & 0xFu;
                            goto l2;
                        }
                        c.V0 = c.A1 & 0xFu;
                        c.V0 = a.ReadU16(c.S0 - 0x42u);
                        c.A0 = 0x80070000u;
                        c.A0 = a.ReadU16(c.A0 + 0x3092u);
                        c.V1 = 0x80070000u;
                        c.V1 = a.ReadU16(c.V1 + 0x30A8u);
                        c.V0 = c.V0 + c.A0;
                        c.V1 = c.V1 << 8;
                        c.V1 = c.V1 + 0x80u;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = c.V1 << 16;
                        c.V1 = (uint)((int)c.V1 >> 16);
                        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                        if (c.V1 == 0u) {
                            c.V0 = c.A1 & 0xFu;
                            goto l2;
                        }
                        c.V0 = c.A1 & 0xFu;
                        // The destroy path advances S1 here and jumps past l3, so the slot address
                        // moves one stride only.
                        l1:
                        c.A0 = c.S1;
                        c.RA = 0x8019E048u;
                        DestroyEntity_chi(c, m);
                        c.S1 = c.S1 + 0xBCu;
                        goto l4;
                        l2:
                        if (c.V0 == 0u) {
                            c.V1 = c.A1 & 0x1u;
                        } else {
                            c.V1 = c.A1 & 0x1u;
                            c.V0 = a.ReadU8(c.S0 + 0x1u);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 | c.V1;
                            c.V0 = c.V0 << 1;
                            c.V1 = a.ReadU32(c.S0 - 0x14u);
                            c.At = 0x80180000u;
                            c.At = c.At + c.V0;
                            c.V0 = a.ReadU16(c.At + 0xA20u);
                            c.V1 = c.V1 - 0x1u;
                            a.WriteU32(c.S0 - 0x14u, c.V1);
                            c.V1 = c.V1 & 0xFu;
                            if (c.V1 != 0u) {
                                a.WriteU16(c.S0 - 0x32u, (ushort)c.V0);
                            } else {
                                a.WriteU16(c.S0 - 0x32u, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.S0 + 0x22u);
                                a.WriteU16(c.S0 + 0x22u, (ushort)0u);
                                a.WriteU16(c.S0 - 0x32u, (ushort)c.V0);
                            }
                        }
                        // Bit 0x20000000 without bit 0x10000000 skips, but keeps, a slot outside
                        // the tight window.
                        c.V0 = 0x20000000u;
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0u) {
                            c.V0 = 0x10000000u;
                        } else {
                            c.V0 = 0x10000000u;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0u) {
                                c.V0 = a.ReadU16(c.S0 - 0x46u);
                                c.V0 = c.V0 + 0x40u;
                                c.V0 = c.V0 & 0xFFFFu;
                                c.V0 = (uint)(c.V0 < 0x181 ? 1 : 0);
                                if (c.V0 == 0u) {
                                    goto l3;
                                }
                                c.V0 = a.ReadU16(c.S0 - 0x42u);
                                c.V0 = c.V0 + 0x40u;
                                c.V0 = c.V0 & 0xFFFFu;
                                c.V0 = (uint)(c.V0 < 0x161 ? 1 : 0);
                                if (c.V0 == 0u) {
                                    goto l3;
                                }
                            }
                        }
                        // A nonzero signed halfword at +0x58 is decremented, and while it was
                        // nonzero the slot is skipped unless flag 0x100000 is set.
                        c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x10u);
                        if (c.V0 == 0u) {
                            c.V1 = c.V0;
                        } else {
                            c.V1 = c.V0;
                            c.V0 = c.V1 - 0x1u;
                            a.WriteU16(c.S0 + 0x10u, (ushort)c.V0);
                            c.V0 = 0x100000u;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0u) {
                                goto l3;
                            }
                        }
                        // When the word at 0x800973FC is nonzero, slots with flag bits 0x2100 run
                        // every frame. Slots with 0x200 run only when the low two bits of the word
                        // at 0x80040000 - 0x373C are zero, one value in four, and all others are
                        // skipped.
                        c.V0 = 0x80090000u;
                        c.V0 = a.ReadU32(c.V0 + 0x73FCu);
                        if (c.V0 == 0u) {
                            c.V0 = c.A1 & 0x2100u;
                        } else {
                            c.V0 = c.A1 & 0x2100u;
                            if (c.V0 != 0u) {
                                c.V0 = c.A1 & 0x200u;
                            } else {
                                c.V0 = c.A1 & 0x200u;
                                if (c.V0 == 0u) {
                                    goto l3;
                                }
                                c.V0 = 0x80040000u;
                                c.V0 = a.ReadU32(c.V0 - 0x373Cu);
                                c.V0 = c.V0 & 0x3u;
                                if (c.V0 != 0u) {
                                    goto l3;
                                }
                            }
                        }
                    }
                    // The slot address is stored in the word at 0x8006C3B8 and passed in A0 before
                    // the call; afterwards halfword +0x44 and byte +0x48 are cleared.
                    c.V0 = a.ReadU32(c.S0 - 0x20u);
                    c.At = 0x80070000u;
                    a.WriteU32(c.At - 0x3C48u, c.S1);
                    c.A0 = c.S1;
                    c.RA = 0x8019E168u;
                    Dispatcher.Call(c, m, c.V0);
                    a.WriteU16(c.S0 - 0x4u, (ushort)0u);
                    a.WriteU8(c.S0 + 0x0u, (byte)0u);
                }
                l3:
                c.S1 = c.S1 + 0xBCu;
                l4:
                c.V0 = 0x80080000u;
                c.V0 = c.V0 - 0x1028u;
                c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S0 = c.S0 + 0xBCu;
            } while (true);
            c.S0 = c.S0 + 0xBCu;
        }
        c.RA = a.ReadU32(c.SP + 32u);
        c.S1 = a.ReadU32(c.SP + 28u);
        c.S0 = a.ReadU32(c.SP + 24u);
        c.SP = c.SP + 0x28u;
    }
    }
}
