/*
 * Runs three per-frame entity routines against an emulated register context and memory. Each takes
 * the entity's address in A0 and reads a step halfword at offset 44 to choose between setup and
 * update. Each saves callee-saved registers in a stack frame and restores them before returning.
 * Two of them call a function pointer at setup and treat a 16-bit result of -1 as failure;
 * otherwise they keep the returned index at entity offset 100 and use it to address 52-byte
 * records. They destroy the entity through the routine at 0x801A9F58. The third copies setup
 * values from a 20-byte table entry chosen by offset 48 and animates the entity on every call.
 */
namespace Recompiled;

using global::ZalriVel.Runtime;
using global::ZalriVel.Runtime.Context;
using global::ZalriVel.Runtime.Dispatch;
using global::ZalriVel.Runtime.Memory;
using System.Runtime;
using System.Runtime.CompilerServices;

public static partial class SoTN_rare
{
    /// <summary>
    /// Steers an entity toward the one at 0x800733D8. Step 0 sets a starting heading, which is the
    /// angle to the target shifted by a random table value. Step 1 turns, moves and animates it,
    /// then fills the 52-byte record for its slot from its position and a table at 0x80181500. Any
    /// other step value returns at once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySoulStealOrb_rare(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // A 32-byte frame holds S0, S1 and RA, which l_exit reloads. Every path, including
        // destroy, leaves through l_exit.
        c.SP -= 32u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU32(c.SP + 16u, c.S0);
        c.V1 = a.ReadU16(c.S1 + 44u);
        // Step 0 falls through to setup, step 1 jumps to l_active, and any other value exits. V1
        // is set to 16 before the jump because l_active compares its tick counter with V1.
        if (c.V1 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V1 = 16u;
                goto l_active;
            }
            c.V1 = 16u;
            goto l_exit;
        }
        c.A0 = 4u;
        c.V0 = 0x80040000u;
        c.V0 = a.ReadU32(c.V0 - 0x3848u);
        c.A1 = 1u;
        c.RA = 0x801B0FB4u;
        // Calls the pointer stored at 0x8003C7B8 with 4 and 1. The result is cut to 16 bits and
        // sign-extended, so 0xFFFF becomes -1 and sends the entity to l_destroy.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.S0 == c.V0) goto l_destroy;
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x718u;
        c.RA = 0x801B0FD8u;
        InitializeEntity_rare(c, m);
        // A0 and A1 are the arguments for the later GetAngleBetweenEntities_rare call; nothing in
        // between changes them.
        c.A0 = c.S1;
        c.A1 = 0x80070000u;
        c.A1 = c.A1 + 0x33D8u;
        // Computes 52 × slot by shifts and adds: 2s+s=3s, ×4=12s, +s=13s, ×4=52s. Slot 3 gives
        // 156, so 8 lands at 0x800870BA. That address is offset 50 of the record the update path
        // reaches from 0x80086FEC.
        c.V0 = c.S0 << 1;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V1 = 8u;
        c.At = 0x80080000u;
        c.At = c.At + c.V0;
        a.WriteU16(c.At + 0x701Eu, (ushort)c.V1);
        // The slot stored at +100 is reread on every update. Bit 0x800000 is ORed into the flags
        // word at +52 and the other bits are kept.
        c.V0 = a.ReadU32(c.S1 + 52u);
        c.V1 = 0x800000u;
        a.WriteU32(c.S1 + 100u, c.S0);
        a.WriteU16(c.S1 + 84u, (ushort)0);
        c.V0 = c.V0 | c.V1;
        a.WriteU32(c.S1 + 52u, c.V0);
        c.RA = 0x801B1024u;
        GetAngleBetweenEntities_rare(c, m);
        c.S0 = c.V0;
        // A2 is 1 when the signed +6 is below 113, and V1 is 1 when +2 is below the signed
        // halfword at 0x800733DA. A1 ends equal to A2 when V1 is 1 and inverted otherwise. For
        // example, +6=100 with +2 not below gives A1=0, which takes the add branch.
        c.V1 = (uint)(short)a.ReadU16(c.S1 + 6u);
        c.A0 = 0x80070000u;
        c.A0 = (uint)(short)a.ReadU16(c.A0 + 0x33DAu);
        c.A2 = (uint)((int)c.V1 < 113 ? 1 : 0);
        c.V1 = (uint)(short)a.ReadU16(c.S1 + 2u);
        c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
        if (c.V1 == 0u)
        {
            c.A1 = c.A2 ^ 1u;
        }
        else
        {
            c.A1 = c.A2 ^ 1u;
            c.A1 = c.A2;
        }
        c.V0 = c.A1 & 0xFFFFu;
        // Subtracts (nonzero) or adds (zero) one of eight halfwords at 0x801814F0, picked by the
        // low three random bits. A random value of 13 gives 13&7=5, which is byte offset 10.
        if (c.V0 != 0u)
        {
            c.RA = 0x801B1064u;
            Random_rare(c, m);
            c.V0 = c.V0 & 7u;
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU16(c.At + 0x14F0u);
            c.V0 = c.S0 - c.V0;
        }
        else
        {
            c.RA = 0x801B1088u;
            Random_rare(c, m);
            c.V0 = c.V0 & 7u;
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU16(c.At + 0x14F0u);
            c.V0 = c.V0 + c.S0;
        }
        a.WriteU16(c.S1 + 124u, (ushort)c.V0);
        // +128 starts at 1024 and +126 at 0. The update raises them by 4 and 2 per frame up to
        // 2048 and 512, which for both takes 256 frames.
        c.V0 = 1024u;
        a.WriteU16(c.S1 + 128u, (ushort)c.V0);
        a.WriteU16(c.S1 + 126u, (ushort)0);
        a.WriteU16(c.S1 + 60u, (ushort)0);
        goto l_exit;
    // Counts ticks at +130. Only when the sign-extended count equals exactly 16 is +60 set to 1;
    // other counts leave it unchanged.
    l_active:
        c.V0 = a.ReadU16(c.S1 + 130u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S1 + 130u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 != c.V1)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            a.WriteU16(c.S1 + 60u, (ushort)c.V0);
        }
        // A nonzero byte at +72 ends the entity. If halfword 0x80072F76 is zero, it is set to 1
        // and 0x80072F78 to 8; a nonzero value is left as is. Then control falls into l_destroy.
        c.V0 = a.ReadU8(c.S1 + 72u);
        if (c.V0 == 0u) goto l_move;
        c.V1 = 0x80070000u;
        c.V1 = c.V1 + 0x2F76u;
        c.V0 = a.ReadU16(c.V1);
        if (c.V0 != 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            a.WriteU16(c.V1, (ushort)c.V0);
            c.V0 = 8u;
            c.At = 0x80070000u;
            a.WriteU16(c.At + 0x2F78u, (ushort)c.V0);
        }
    l_destroy:
        c.A0 = c.S1;
        c.RA = 0x801B1120u;
        Dispatcher.Call(c, m, 0x801A9F58u);
        goto l_exit;
    l_move:
        c.V0 = (uint)(short)a.ReadU16(c.S1 + 26u);
        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU16(c.S1 + 28u);
            c.V0 = c.V0 + 16u;
            a.WriteU16(c.S1 + 28u, (ushort)c.V0);
            a.WriteU16(c.S1 + 26u, (ushort)c.V0);
        }
        // These are unsigned compares, so each value rises only until it meets its cap.
        c.V0 = a.ReadU16(c.S1 + 126u);
        c.V0 = (uint)(c.V0 < 512u ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU16(c.S1 + 126u);
            c.V0 = c.V0 + 2u;
            a.WriteU16(c.S1 + 126u, (ushort)c.V0);
        }
        c.V0 = a.ReadU16(c.S1 + 128u);
        c.V0 = (uint)(c.V0 < 2048u ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 + 4u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
        }
        c.A1 = 0x80070000u;
        c.A1 = c.A1 + 0x33D8u;
        c.A0 = c.S1;
        c.RA = 0x801B11A8u;
        // GetNormalizedAngle_rare gets +126 in A0, the current heading +124 in A1 and the fresh
        // target angle in A2. Its result becomes the new +124 and, together with +128, the input
        // to UnkEntityFunc0_rare before the move.
        GetAngleBetweenEntities_rare(c, m);
        c.A0 = a.ReadU16(c.S1 + 126u);
        c.A1 = a.ReadU16(c.S1 + 124u);
        c.A2 = c.V0 & 0xFFFFu;
        c.RA = 0x801B11B8u;
        GetNormalizedAngle_rare(c, m);
        c.A1 = a.ReadU16(c.S1 + 128u);
        c.A0 = c.V0 & 0xFFFFu;
        a.WriteU16(c.S1 + 124u, (ushort)c.V0);
        c.RA = 0x801B11C8u;
        UnkEntityFunc0_rare(c, m);
        c.A0 = c.S1;
        c.RA = 0x801B11D0u;
        MoveEntity_rare(c, m);
        // AnimateEntity_rare gets the table at 0x80181560 and the entity. S0 is computed first as
        // 0x80086FEC + 52 × slot and survives the call.
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x1560u;
        c.V1 = a.ReadU32(c.S1 + 100u);
        c.A1 = c.S1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6FECu;
        c.S0 = c.V0 + c.V1;
        c.RA = 0x801B1204u;
        AnimateEntity_rare(c, m);
        c.V0 = 24u;
        a.WriteU16(c.S0 + 26u, (ushort)c.V0);
        c.V0 = 404u;
        a.WriteU16(c.S0 + 14u, (ushort)c.V0);
        // Picks a 16-byte row by +86: ((n<<3)−8)&0xFFFF, doubled. n=1 reads 0x80181500 and n=2
        // reads 0x80181510. A row holds four halfword offsets, then four bytes at every other
        // byte.
        c.V0 = a.ReadU16(c.S1 + 86u);
        c.V1 = 0x80180000u;
        c.V1 = c.V1 + 0x1500u;
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 - 8u;
        c.V0 = c.V0 & 0xFFFFu;
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        // Entity +2 plus the first offset goes to record +32 and +8, and +6 plus the second goes
        // to +22 and +10. The third and fourth offsets are added to those sums for +44/+20 and
        // +46/+34. For example, +2=100 with offsets 4 and 12 gives 104 and 116.
        c.V1 = a.ReadU16(c.S1 + 2u);
        c.A0 = a.ReadU16(c.V0);
        c.V0 = c.V0 + 2u;
        c.V1 = c.V1 + c.A0;
        a.WriteU16(c.S0 + 32u, (ushort)c.V1);
        a.WriteU16(c.S0 + 8u, (ushort)c.V1);
        c.V1 = a.ReadU16(c.S1 + 6u);
        c.A0 = a.ReadU16(c.V0);
        c.V0 = c.V0 + 2u;
        c.V1 = c.V1 + c.A0;
        a.WriteU16(c.S0 + 22u, (ushort)c.V1);
        a.WriteU16(c.S0 + 10u, (ushort)c.V1);
        c.V1 = a.ReadU16(c.S0 + 8u);
        c.A0 = a.ReadU16(c.V0);
        c.V0 = c.V0 + 2u;
        c.V1 = c.V1 + c.A0;
        a.WriteU16(c.S0 + 44u, (ushort)c.V1);
        a.WriteU16(c.S0 + 20u, (ushort)c.V1);
        c.V1 = a.ReadU16(c.S0 + 10u);
        c.A0 = a.ReadU16(c.V0);
        c.V0 = c.V0 + 2u;
        c.V1 = c.V1 + c.A0;
        a.WriteU16(c.S0 + 46u, (ushort)c.V1);
        a.WriteU16(c.S0 + 34u, (ushort)c.V1);
        // Each byte is written to two record fields: (36,12), (25,13), (48,24) and (49,37).
        c.V1 = a.ReadU8(c.V0);
        c.V0 = c.V0 + 2u;
        a.WriteU8(c.S0 + 36u, (byte)c.V1);
        a.WriteU8(c.S0 + 12u, (byte)c.V1);
        c.V1 = a.ReadU8(c.V0);
        c.V0 = c.V0 + 2u;
        a.WriteU8(c.S0 + 25u, (byte)c.V1);
        a.WriteU8(c.S0 + 13u, (byte)c.V1);
        c.V1 = a.ReadU8(c.V0);
        a.WriteU8(c.S0 + 48u, (byte)c.V1);
        a.WriteU8(c.S0 + 24u, (byte)c.V1);
        c.V0 = a.ReadU8(c.V0 + 2u);
        a.WriteU8(c.S0 + 49u, (byte)c.V0);
        a.WriteU8(c.S0 + 37u, (byte)c.V0);
        // Copies entity +36 to record +38 and clears +50, the halfword that setup set to 8.
        c.V0 = a.ReadU16(c.S1 + 36u);
        a.WriteU16(c.S0 + 38u, (ushort)c.V0);
        a.WriteU16(c.S0 + 50u, (ushort)0);
    l_exit:
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Runs a burst of twelve 52-byte particle records. The entity lasts 48 updates through the
    /// countdown at +124. While +60 stays set, it also moves along velocity +8, which +128 pulls
    /// toward zero, and it can bump global counters once when byte +72 is set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityEnemyBlood_rare(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // The 40-byte frame saves S0–S4 and RA. During setup, S2 counts particles, S3 spreads
        // their angles and S4 holds +48, which chooses the direction.
        c.SP -= 40u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 36u, c.RA);
        a.WriteU32(c.SP + 32u, c.S4);
        a.WriteU32(c.SP + 28u, c.S3);
        a.WriteU32(c.SP + 24u, c.S2);
        a.WriteU32(c.SP + 16u, c.S0);
        c.V1 = a.ReadU16(c.S1 + 44u);
        // Step 0 runs setup, step 1 jumps to l_active, and any other value exits.
        if (c.V1 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 != c.V0) goto l_exit;
            goto l_active;
        }
        c.A0 = 17u;
        c.V0 = 0x80040000u;
        c.V0 = a.ReadU32(c.V0 - 0x3820u);
        c.A1 = 12u;
        c.RA = 0x801B13D4u;
        // Calls the pointer at 0x8003C7E0 with 17 and 12, the same 12 as the particle loop. A
        // sign-extended result of -1 destroys the entity.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S2 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
        if (c.S2 == c.V0) goto l_destroy;
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x718u;
        c.S3 = 768u;
        c.RA = 0x801B13F8u;
        InitializeEntity_rare(c, m);
        // S0 becomes 0x8008701E + 52 × slot, the first of twelve records reached at negative
        // offsets. The slot is stored at +100 before S2 is reused as the loop counter.
        c.A0 = 0x80080000u;
        c.A0 = c.A0 + 0x701Eu;
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        a.WriteU32(c.S1 + 100u, c.S2);
        c.S2 = 12u;
        c.V0 = c.V0 << 2;
        c.S0 = c.V0 + c.A0;
        c.S4 = a.ReadU16(c.S1 + 48u);
        c.V0 = 1u;
        a.WriteU16(c.S1 + 60u, (ushort)c.V0);
        c.V0 = 48u;
        a.WriteU16(c.S1 + 124u, (ushort)c.V0);
        c.V0 = 8u;
        a.WriteU8(c.S1 + 71u, (byte)c.V0);
        c.V0 = 192u;
        a.WriteU16(c.S1 + 36u, (ushort)c.V0);
        c.V0 = a.ReadU32(c.S1 + 52u);
        c.V1 = 0x800000u;
        a.WriteU16(c.S1 + 84u, (ushort)0);
        a.WriteU8(c.S1 + 70u, (byte)0);
        c.V0 = c.V0 | c.V1;
        a.WriteU32(c.S1 + 52u, c.V0);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.RA = 0x801B1464u;
            // Each particle starts at entity +2 and +6, each plus (random&7)−5, which spans
            // -5..+2. A random value of 9 gives -4.
            Random_rare(c, m);
            c.V0 = c.V0 & 7u;
            c.V1 = a.ReadU16(c.S1 + 2u);
            c.V0 = c.V0 - 5u;
            c.V1 = c.V1 + c.V0;
            a.WriteU16(c.S0 - 42u, (ushort)c.V1);
            c.RA = 0x801B147Cu;
            Random_rare(c, m);
            c.V1 = 4u;
            c.V0 = c.V0 & 7u;
            c.A0 = a.ReadU16(c.S1 + 6u);
            c.V0 = c.V0 - 5u;
            a.WriteU32(c.S0 - 34u, 0u);
            a.WriteU32(c.S0 - 30u, 0u);
            a.WriteU8(c.S0 - 38u, (byte)c.V1);
            a.WriteU8(c.S0 - 37u, (byte)c.V1);
            c.A0 = c.A0 + c.V0;
            // Both branches draw a random number before A0 is set, so V0 at l_setSpeed is fresh.
            // With S4 nonzero A0 is S3+3264, otherwise 2880−S3. With S3 going 768, 704, …, 64, the
            // first particle gets 4032 or 2112 and the last 3328 or 2816.
            if (c.S4 == 0u)
            {
                a.WriteU16(c.S0 - 40u, (ushort)c.A0);
            }
            else
            {
                a.WriteU16(c.S0 - 40u, (ushort)c.A0);
                c.RA = 0x801B14B0u;
                Random_rare(c, m);
                c.A0 = c.S3 + 3264u;
                goto l_setSpeed;
            }
            c.RA = 0x801B14C0u;
            Random_rare(c, m);
            c.A0 = 2880u;
            c.A0 = c.A0 - c.S3;
        l_setSpeed:
            c.V0 = c.V0 & 0xFu;
            c.V0 = c.V0 << 4;
            c.A1 = c.V0 + 384u;
            c.RA = 0x801B14D8u;
            UnkEntityFunc0_rare(c, m);
            // Entity +8 and +12 are read after UnkEntityFunc0_rare and stored as the particle's
            // velocities at -26 and -22.
            c.V0 = a.ReadU32(c.S1 + 8u);
            a.WriteU32(c.S0 - 26u, c.V0);
            c.V0 = a.ReadU32(c.S1 + 12u);
            c.A0 = a.ReadU32(c.S0 - 26u);
            // This is a truncating signed division by 64, with 63 added to negatives before the
            // shift. A velocity of -6400 gives -100, stored negated as 100 at -10.
            if ((int)c.A0 >= 0)
            {
                a.WriteU32(c.S0 - 22u, c.V0);
            }
            else
            {
                a.WriteU32(c.S0 - 22u, c.V0);
                c.A0 = c.A0 + 63u;
            }
            // Divides -22 by 48 as signed: it takes the high word of the product with 0x2AAAAAAB,
            // shifts it right 3, and subtracts the sign word so the result rounds toward zero. The
            // quotient is negated and added to 3072; 4800 gives 100, then 2972.
            c.V0 = 0x2AAA0000u;
            c.V1 = a.ReadU32(c.S0 - 22u);
            c.V0 = c.V0 | 0xAAABu;
            long b1b = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)b1b;
            c.HI = (uint)(b1b >> 32);
            c.S3 = c.S3 - 64u;
            c.S2 = c.S2 - 1u;
            c.V0 = (uint)((int)c.A0 >> 6);
            c.V0 = 0u - c.V0;
            c.V1 = (uint)((int)c.V1 >> 31);
            a.WriteU32(c.S0 - 10u, c.V0);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.V0 - c.V1;
            c.V0 = 0u - c.V0;
            c.V0 = c.V0 + 3072u;
            a.WriteU32(c.S0 - 6u, c.V0);
            // The countdown at -18 and its reload value at -16 both get 7..14.
            c.RA = 0x801B1540u;
            Random_rare(c, m);
            c.V0 = c.V0 & 7u;
            c.V0 = c.V0 + 7u;
            a.WriteU16(c.S0 - 16u, (ushort)c.V0);
            a.WriteU16(c.S0 - 18u, (ushort)c.V0);
            c.V0 = 128u;
            a.WriteU8(c.S0 - 46u, (byte)c.V0);
            c.V0 = 16u;
            a.WriteU8(c.S0 - 44u, (byte)c.V0);
            a.WriteU8(c.S0 - 45u, (byte)0);
            c.V1 = a.ReadU16(c.S1 + 36u);
            c.V0 = 2u;
            a.WriteU16(c.S0, (ushort)c.V0);
            // Twelve passes; S0 advances 52 only between records.
            if (c.S2 == 0u)
            {
                a.WriteU16(c.S0 - 12u, (ushort)c.V1);
                break;
            }
            a.WriteU16(c.S0 - 12u, (ushort)c.V1);
            c.S0 = c.S0 + 52u;
        }
        // S4 nonzero gives +8=81920 and +128=-512, otherwise +8=-81920 and +128=512. Each moving
        // update adds +128 to +8, so the speed drops by 512 toward zero.
        if (c.S4 == 0u)
        {
            c.V0 = 65536u;
        }
        else
        {
            c.V0 = 65536u;
            c.V0 = c.V0 | 16384u;
            a.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = 4294966784u;
            goto l_storeSpeed;
        }
        c.V0 = 0xFFFE0000u;
        c.V0 = c.V0 | 49152u;
        a.WriteU32(c.S1 + 8u, c.V0);
        c.V0 = 512u;
    l_storeSpeed:
        a.WriteU32(c.S1 + 128u, c.V0);
        a.WriteU32(c.S1 + 12u, 0u);
        goto l_exit;
    l_active:
        c.V0 = a.ReadU16(c.S1 + 124u);
        c.V0 = c.V0 - 1u;
        a.WriteU16(c.S1 + 124u, (ushort)c.V0);
        c.V0 = c.V0 & 0xFFFFu;
        if (c.V0 != 0u) goto l_update;
    l_destroy:
        c.A0 = c.S1;
        c.RA = 0x801B1558u;
        Dispatcher.Call(c, m, 0x801A9F58u);
        goto l_exit;
    l_update:
        c.V0 = a.ReadU16(c.S1 + 60u);
        if (c.V0 == 0u)
        {
            c.V1 = 0x2000000u;
        }
        else
        {
            c.V1 = 0x2000000u;
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 + 0x2F2Cu);
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0u)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                // Adds +128 to +8, moves, then takes the change in +2 and makes it positive using
                // the sign of its low 16 bits. Going from 100 to 97 gives 3.
                c.V0 = a.ReadU32(c.S1 + 8u);
                c.V1 = a.ReadU32(c.S1 + 128u);
                c.S0 = a.ReadU16(c.S1 + 2u);
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 0x801B15A0u;
                MoveEntity_rare(c, m);
                c.V0 = a.ReadU16(c.S1 + 2u);
                c.V1 = c.S0 - c.V0;
                c.V0 = c.V1 << 16;
                if ((int)c.V0 >= 0)
                {
                    c.S0 = c.V1;
                }
                else
                {
                    c.S0 = c.V1;
                    c.S0 = 0u - c.V1;
                }
                // While +124 is 17 or more, distance piles up in +126, which sets +70 to half the
                // total and +71 to a quarter plus 8 (40 gives 20 and 18). Below 17, +60 is
                // cleared.
                c.V0 = a.ReadU16(c.S1 + 124u);
                c.V0 = (uint)(c.V0 < 17u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = a.ReadU16(c.S1 + 126u);
                    c.V0 = c.S0 + c.V0;
                    a.WriteU16(c.S1 + 126u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 126u);
                    c.V1 = a.ReadU16(c.S1 + 126u);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 >> 2;
                    c.V1 = c.V1 + 8u;
                    a.WriteU8(c.S1 + 70u, (byte)c.V0);
                    a.WriteU8(c.S1 + 71u, (byte)c.V1);
                }
                else
                {
                    a.WriteU16(c.S1 + 60u, (ushort)0);
                }
                // With +72 set and 0x80072F76 zero, that halfword is set to 1 and 0x80072F78 to 8.
                // The pointer at 0x8003C864 is then called with 60 and 4, and a nonzero result
                // doubles 0x80072F78 to 16.
                c.V0 = a.ReadU8(c.S1 + 72u);
                if (c.V0 == 0u) goto l_particles;
                c.V1 = 0x80070000u;
                c.V1 = c.V1 + 0x2F76u;
                c.V0 = a.ReadU16(c.V1);
                if (c.V0 != 0u)
                {
                    c.A0 = 60u;
                }
                else
                {
                    c.A0 = 60u;
                    c.V0 = 1u;
                    a.WriteU16(c.V1, (ushort)c.V0);
                    c.V1 = 0x80040000u;
                    c.V1 = a.ReadU32(c.V1 - 0x379Cu);
                    c.V0 = 8u;
                    c.At = 0x80070000u;
                    a.WriteU16(c.At + 0x2F78u, (ushort)c.V0);
                    c.A1 = 4u;
                    c.RA = 0x801B1650u;
                    Dispatcher.Call(c, m, c.V1);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0x80070000u;
                        c.V0 = a.ReadU16(c.V0 + 0x2F78u);
                        c.V0 = c.V0 << 1;
                        c.At = 0x80070000u;
                        a.WriteU16(c.At + 0x2F78u, (ushort)c.V0);
                    }
                }
                // The counter at 0x80072F30 rises, and +60 is cleared after this block. Nothing
                // here sets +60 again, so this happens at most once.
                c.V1 = 0x80070000u;
                c.V1 = c.V1 + 0x2F30u;
                c.V0 = a.ReadU32(c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU32(c.V1, c.V0);
            }
            a.WriteU16(c.S1 + 60u, (ushort)0);
        }
    l_particles:
        c.A0 = 0x80080000u;
        c.A0 = c.A0 + 0x700Cu;
        c.V1 = a.ReadU32(c.S1 + 100u);
        c.S2 = 12u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.A2 = c.V0 + c.A0;
        while (true)
        {
            Interrupts.Poll(c, m);
            // The halfwords at -14 and -10 lie inside the words at -16 and -12. So the values
            // copied back into -24/-22 come from the updated sums. Velocity -8 loses 1/64 of
            // itself each frame, while -4 grows as long as it is below 3072×48=147456.
            c.V0 = a.ReadU16(c.A2 - 24u);
            c.V1 = a.ReadU16(c.A2 - 22u);
            c.A0 = a.ReadU32(c.A2 + 8u);
            c.A1 = a.ReadU32(c.A2 + 12u);
            a.WriteU16(c.A2 - 14u, (ushort)c.V0);
            c.V0 = a.ReadU32(c.A2 - 8u);
            a.WriteU16(c.A2 - 10u, (ushort)c.V1);
            c.V1 = a.ReadU32(c.A2 - 4u);
            c.V0 = c.V0 + c.A0;
            a.WriteU32(c.A2 - 8u, c.V0);
            c.V0 = a.ReadU32(c.A2 - 16u);
            c.A0 = a.ReadU32(c.A2 - 8u);
            c.V1 = c.V1 + c.A1;
            a.WriteU32(c.A2 - 4u, c.V1);
            c.V1 = a.ReadU32(c.A2 - 12u);
            c.A1 = a.ReadU32(c.A2 - 4u);
            c.V0 = c.V0 + c.A0;
            a.WriteU32(c.A2 - 16u, c.V0);
            c.A0 = a.ReadU16(c.A2 - 14u);
            c.V0 = a.ReadU16(c.A2);
            c.V1 = c.V1 + c.A1;
            a.WriteU32(c.A2 - 12u, c.V1);
            c.V1 = a.ReadU16(c.A2 - 10u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.A2, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            a.WriteU16(c.A2 - 24u, (ushort)c.A0);
            // When the countdown's low 16 bits reach zero and byte -20 is nonzero, bytes -20 and
            // -19 drop by 1. On an even new -20 both positions gain 1, and the countdown is
            // reloaded. Starting from 4, -20 goes 3, 2 (bump), 1, 0 (bump), after which there is
            // no reload.
            if (c.V0 != 0u)
            {
                a.WriteU16(c.A2 - 22u, (ushort)c.V1);
            }
            else
            {
                a.WriteU16(c.A2 - 22u, (ushort)c.V1);
                c.V0 = a.ReadU8(c.A2 - 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = a.ReadU8(c.A2 - 19u);
                    c.V1 = a.ReadU8(c.A2 - 20u);
                    c.V0 = c.V0 - 1u;
                    c.V1 = c.V1 + 255u;
                    a.WriteU8(c.A2 - 20u, (byte)c.V1);
                    c.V1 = c.V1 & 1u;
                    if (c.V1 != 0u)
                    {
                        a.WriteU8(c.A2 - 19u, (byte)c.V0);
                    }
                    else
                    {
                        a.WriteU8(c.A2 - 19u, (byte)c.V0);
                        c.V0 = a.ReadU16(c.A2 - 24u);
                        c.V1 = a.ReadU16(c.A2 - 22u);
                        c.V0 = c.V0 + 1u;
                        c.V1 = c.V1 + 1u;
                        a.WriteU16(c.A2 - 24u, (ushort)c.V0);
                        a.WriteU16(c.A2 - 22u, (ushort)c.V1);
                    }
                    c.V0 = a.ReadU16(c.A2 + 2u);
                    a.WriteU16(c.A2, (ushort)c.V0);
                }
            }
            c.S2 = c.S2 - 1u;
            if (c.S2 == 0u)
            {
                break;
            }
            c.A2 = c.A2 + 52u;
        }
        c.A2 = c.A2 + 52u;
    l_exit:
        c.RA = a.ReadU32(c.SP + 36u);
        c.S4 = a.ReadU32(c.SP + 32u);
        c.S3 = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP += 40u;
    }

    /// <summary>
    /// Builds an entity from a 20-byte entry at 0x80181584 chosen by +48, then animates it on every
    /// call with the entry's word at +16.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityRoomForeground_rare(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 32u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU32(c.SP + 20u, c.S1);
        // Computes 20 × parameter as (p<<2)+p, shifted left 2. p=3 gives 60, which is 0x801815C0.
        // S1 is set on both paths so the animation call can use it.
        c.V1 = a.ReadU16(c.S0 + 48u);
        c.A0 = a.ReadU16(c.S0 + 44u);
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80180000u;
        c.V1 = c.V1 + 0x1584u;
        // Only at step 0 does it run InitializeEntity_rare with 0x80180760, then copy entry
        // +0→+84, +2→+36, +4→+90, +6→+22, and bytes +8→+25 and +10→+24.
        if (c.A0 != 0u)
        {
            c.S1 = c.V0 + c.V1;
        }
        else
        {
            c.S1 = c.V0 + c.V1;
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x760u;
            c.RA = 0x801B17F4u;
            InitializeEntity_rare(c, m);
            c.V0 = a.ReadU16(c.S1);
            a.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 2u);
            a.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 4u);
            a.WriteU16(c.S0 + 90u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 6u);
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = a.ReadU8(c.S1 + 8u);
            a.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = a.ReadU8(c.S1 + 10u);
            a.WriteU8(c.S0 + 24u, (byte)c.V0);
            // A zero word at entry +12 leaves the flags at +52 untouched.
            c.V0 = a.ReadU32(c.S1 + 12u);
            if (c.V0 != 0u)
            {
                a.WriteU32(c.S0 + 52u, c.V0);
            }
            // Parameters 5 and above also get 2048 at +30 and bit 4 in +25.
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V1 = 2048u;
            }
            else
            {
                c.V1 = 2048u;
                c.V0 = a.ReadU8(c.S0 + 25u);
                a.WriteU16(c.S0 + 30u, (ushort)c.V1);
                c.V0 = c.V0 | 4u;
                a.WriteU8(c.S0 + 25u, (byte)c.V0);
            }
        }
        c.A0 = a.ReadU32(c.S1 + 16u);
        c.A1 = c.S0;
        c.RA = 0x801B1880u;
        AnimateEntity_rare(c, m);
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
}
