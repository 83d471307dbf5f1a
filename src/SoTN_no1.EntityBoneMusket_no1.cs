/*
 * Runs one update of an entity whose base arrives in A0 and stays in S1. The halfword at +44
 * indexes a table of code addresses, and the matching label runs one state of a sequence: it
 * animates, moves the halfword at +2 by fixed distances, spawns further entities and signals a
 * linked entity through that entity's byte at +140. State lives only in entity fields, changed
 * directly or through SetStep and SetSubStep. Most handlers end at L19, which copies a record
 * chosen by +86, and then at L20, which restores registers. Labels after L20 instead advance a
 * structure addressed by S0.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_no1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBoneMusket_no1(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;

            // Opens a 40-byte frame and saves RA and S0..S4 at offsets 16 to 36, which is the
            // layout L20 reads back.
            c.SP -= 40u;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 36u, c.RA);
            mem.WriteU32(c.SP + 32u, c.S4);
            mem.WriteU32(c.SP + 28u, c.S3);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 16u, c.S0);

            // Before dispatching: when bit 0x100 of the word at +52 is set and the halfword at +44
            // is below 8, SetStep(8) runs first, so +44 is read again below after that call.
            c.V0 = mem.ReadU32(c.S1 + 52u) & 0x100u;
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU16(c.S1 + 44u) < 8u ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.A0 = 8u;
                    c.RA = 0x801CEB78u;
                    SetStep_no1(c, m);
                }
            }

            // V0 = index*4 is the byte offset into a word table at 0x801B4AD4 (0x801B0000 +
            // 0x4AD4). An index of 10 or more skips the table and falls to the shared tail at L19.
            c.V1 = mem.ReadU16(c.S1 + 44u);
            c.V0 = c.V1 << 2;
            if (c.V1 < 10u)
            {
                c.At = 0x801B0000u + c.V0;
                c.V0 = mem.ReadU32(c.At + 0x4AD4u);
                // Each table word is a code address. Addresses that belong to this method map to
                // labels, and any other address is handed to Dispatcher.Call, after which this
                // method returns at once.
                switch (c.V0)
                {
                    case 0x801CEBA4u: goto L0;
                    case 0x801CEC38u: goto L1;
                    case 0x801CECF0u: goto L2;
                    case 0x801CED54u: goto L3;
                    case 0x801CEE78u: goto L7;
                    case 0x801CEF78u: goto L9;
                    case 0x801CF09Cu: goto L11;
                    case 0x801CF168u: goto L15;
                    case 0x801CF18Cu: goto L16;
                    case 0x801CF1DCu: goto L17;
                    case 0x801CF5BCu: goto L21;
                    case 0x801CF69Cu: goto L22;
                    case 0x801CF6FCu: goto L23;
                    case 0x801CF794u: goto L24;
                    case 0x801CF7CCu: goto L25;
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }

            // Runs InitializeEntity with the data at 0x80180A94, then normalises the parameter
            // halfword at +48. When bit 0x100 is set, +20 becomes 1 and only the low byte of +48
            // is kept, so 0x102 becomes 2 with +20 = 1.
            L0:
                c.A0 = 0x80180A94u;
                c.RA = 0x801CEBB4u;
                InitializeEntity_no1(c, m);
                c.V0 = mem.ReadU16(c.S1 + 48u) & 0x100u;
                if (c.V0 != 0u)
                {
                    c.V1 = mem.ReadU8(c.S1 + 48u);
                    mem.WriteU16(c.S1 + 20u, 1);
                    mem.WriteU16(c.S1 + 48u, (ushort)c.V1);
                }
                // +22 is increased by the normalised +48. +86 starts at 1, but becomes 26 when +48
                // is exactly 1; L19 later uses +86 to pick a record.
                c.V1 = mem.ReadU16(c.S1 + 22u);
                c.A0 = mem.ReadU16(c.S1 + 48u);
                c.V0 = 1u;
                mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
                c.V1 += c.A0;
                mem.WriteU16(c.S1 + 22u, (ushort)c.V1);
                c.V1 = mem.ReadU16(c.S1 + 48u);
                if (c.V1 == c.V0)
                {
                    mem.WriteU16(c.S1 + 86u, 26);
                }
                // Builds a link to another slot. The word w at 0x80182A54 + param*4 is scaled by
                // shifts: (3w << 4) - w = 47w, and <<2 gives 188w. That is added to the own base,
                // so w = 1 stores S1+188 at +136 and w = 2 stores S1+376. 188 is the slot stride
                // used by every neighbour loop here.
                c.V0 = mem.ReadU16(c.S1 + 48u);
                c.V0 <<= 2;
                c.At = 0x80180000u + c.V0;
                c.V1 = mem.ReadU32(c.At + 0x2A54u);
                c.V0 = (c.V1 << 1) + c.V1;
                c.V0 <<= 4;
                c.V0 -= c.V1;
                c.V0 <<= 2;
                c.V0 = c.S1 + c.V0;
                mem.WriteU32(c.S1 + 136u, c.V0);

            // No jump precedes this label, so the initialisation above continues into this code in
            // the same call.
            L1:
                c.A0 = 0x80182998u;
                c.RA = 0x801CEC48u;
                // UnkCollisionFunc3 runs with the data at 0x80182998. When bit 0 of its V0 result
                // is clear, nothing else happens here and control goes to L19.
                UnkCollisionFunc3_no1(c, m);
                c.V0 &= 1u;
                if (c.V0 == 0u)
                {
                    goto L19;
                }
                // Only an entity whose +48 is 0 spawns companions. S2 is the next slot (S1+188),
                // and S0 points at that slot's +48, so S0-28 is its +20 and S0-46 is its +2.
                c.V0 = mem.ReadU16(c.S1 + 48u);
                c.S2 = c.S1 + 188u;
                if (c.V0 == 0u)
                {
                    c.S4 = 1u;
                    c.S0 = c.S1 + 236u;
                    c.S3 = 0x80182A4Eu;
                    // Runs twice, with S4 = 1 and then 2. Each pass creates an entity with
                    // argument 70 in slot S2, copies +20 into the child and shifts the child's +2
                    // by the next halfword of the table at 0x80182A4E (subtracting when +20 is
                    // non-zero, adding otherwise). It then writes S4 as the child's +48, so the
                    // children sit at S1+188 and S1+376 with parameters 1 and 2.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = 70u;
                        c.A1 = c.S1;
                        c.A2 = c.S2;
                        c.RA = 0x801CEC84u;
                        CreateEntityFromEntity_no1(c, m);
                        c.V0 = mem.ReadU16(c.S1 + 20u);
                        mem.WriteU16(c.S0 - 28u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 20u);
                        bool mirrored = c.V0 != 0u;
                        c.V0 = mem.ReadU16(c.S0 - 46u);
                        c.V1 = mem.ReadU16(c.S3);
                        c.V0 = mirrored ? c.V0 - c.V1 : c.V0 + c.V1;
                        mem.WriteU16(c.S0 - 46u, (ushort)c.V0);
                        mem.WriteU16(c.S0, (ushort)c.S4);
                        c.S3 += 2u;
                        c.S4 += 1u;
                        c.S0 += 188u;
                        // This is a signed compare, so the loop ends when S4 reaches 3. S2 only
                        // moves on when another pass follows.
                        c.V0 = (int)c.S4 < 3 ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.S2 += 188u;
                    }
                    c.S2 += 188u;
                }
                // SetStep(2) runs whether or not children were spawned, as long as the collision
                // test passed.
                c.A0 = 2u;
                c.RA = 0x801CECE8u;
                SetStep_no1(c, m);
                goto L19;

            // Only an entity whose +48 is 0 goes on. The routine at 0x801C4458 is called through
            // Dispatcher.Call, and its V0 result, compared signed, must be below 192 for anything
            // to change.
            L2:
                c.V0 = mem.ReadU16(c.S1 + 48u);
                if (c.V0 != 0u)
                {
                    goto L19;
                }
                c.RA = 0x801CED08u;
                Dispatcher.Call(c, m, 0x801C4458u);
                c.V0 = (int)c.V0 < 192 ? 1u : 0u;
                c.A0 = c.S1 + 46u;
                if (c.V0 == 0u)
                {
                    goto L19;
                }
                // Writes three byte pairs from 0x80182A60, indexed by V1 = 0, 2, 4, into this slot
                // and the slots at +188 and +376. The first byte of each pair goes to +44 and the
                // second to +46, with A0 tracking each slot's +46 field.
                c.V1 = 0u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.At = 0x80180000u + c.V1;
                    c.V0 = mem.ReadU8(c.At + 0x2A60u);
                    mem.WriteU16(c.A0 - 2u, (ushort)c.V0);
                    c.At = 0x80180000u + c.V1;
                    c.V0 = mem.ReadU8(c.At + 0x2A61u);
                    c.V1 += 2u;
                    mem.WriteU16(c.A0, (ushort)c.V0);
                    c.V0 = (int)c.V1 < 6 ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.A0 += 188u;
                }
                c.A0 += 188u;
                goto L19;

            // Branches on the halfword at +46; values other than 0 to 3 do nothing. For 0 it
            // animates with 0x80182A38, and once AnimateEntity returns 0 it clears byte +141 and
            // sets +46 to 1 through L12.
            L3:
                c.V1 = mem.ReadU16(c.S1 + 46u);
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V1 == 0u)
                {
                    c.A0 = 0x80182A38u;
                    c.A1 = c.S1;
                    c.RA = 0x801CEDA8u;
                    AnimateEntity_no1(c, m);
                    if (c.V0 != 0u)
                    {
                        goto L19;
                    }
                    mem.WriteU8(c.S1 + 141u, 0);
                    goto L12;
                }
                if (c.V1 != 1u)
                {
                    c.V0 = 3u;
                    if (c.V1 == 2u)
                    {
                        goto L4;
                    }
                    if (c.V1 != 3u)
                    {
                        goto L19;
                    }
                    goto L6;
                }
                // For 1 it animates with 0x801829B0 and calls SetSubStep(2) on a 0 result. L5 then
                // compares the word at +80 against 6.
                c.A0 = 0x801829B0u;
                c.A1 = c.S1;
                c.RA = 0x801CEDC8u;
                AnimateEntity_no1(c, m);
                if (c.V0 == 0u)
                {
                    c.A0 = 2u;
                    c.RA = 0x801CEDD8u;
                    SetSubStep_no1(c, m);
                }
                c.V1 = mem.ReadU32(c.S1 + 80u);
                c.V0 = 6u;
                goto L5;

            // For 2 it animates with 0x801829C8. On a 0 result it sets byte +140 of the entity
            // linked at +136 to 1, the flag that L15 tests, and then calls SetSubStep(3). L5 then
            // compares +80 against 4.
            L4:
                c.A0 = 0x801829C8u;
                c.A1 = c.S1;
                c.RA = 0x801CEDF4u;
                AnimateEntity_no1(c, m);
                c.A0 = 3u;
                if (c.V0 == 0u)
                {
                    c.S2 = mem.ReadU32(c.S1 + 136u);
                    c.V0 = 1u;
                    mem.WriteU8(c.S2 + 140u, (byte)c.V0);
                    c.RA = 0x801CEE0Cu;
                    SetSubStep_no1(c, m);
                }
                c.V1 = mem.ReadU32(c.S1 + 80u);
                c.V0 = 4u;

            // Spawns only when the word at +80 equals the value left in V0 (6 or 4). It allocates
            // from the range starting at 0x8007A958 (0x80080000 - 0x56A8) and ending 0x1780 later,
            // then creates an entity there with argument 71 and copies +20 into it. A zero from
            // AllocEntity skips the spawn.
            L5:
                if (c.V1 != c.V0)
                {
                    goto L19;
                }
                c.A0 = 0x80080000u - 0x56A8u;
                c.A1 = c.A0 + 0x1780u;
                c.RA = 0x801CEE2Cu;
                AllocEntity_no1(c, m);
                c.S2 = c.V0;
                c.A0 = 71u;
                if (c.S2 == 0u)
                {
                    goto L19;
                }
                c.A1 = c.S1;
                c.A2 = c.S2;
                c.RA = 0x801CEE44u;
                CreateEntityFromEntity_no1(c, m);
                c.V0 = mem.ReadU16(c.S1 + 20u);
                mem.WriteU16(c.S2 + 20u, (ushort)c.V0);
                goto L19;

            // For 3, when the animation at 0x80182A24 returns 0, SetStep(4) runs.
            L6:
                c.A0 = 0x80182A24u;
                c.A1 = c.S1;
                c.RA = 0x801CEE60u;
                AnimateEntity_no1(c, m);
                if (c.V0 != 0u)
                {
                    goto L19;
                }
                c.A0 = 4u;
                c.RA = 0x801CEE70u;
                SetStep_no1(c, m);
                goto L19;

            // On first entry (+46 = 0) this runs a one-time setup. It writes the word at +8 as
            // -0x8000 when +20 is non-zero and +0x8000 otherwise. It stores the sign-extended sum
            // of the global halfword at 0x8007308E and +2 at +132 as a reference, then bumps +46
            // so the setup never repeats.
            L7:
                c.V0 = mem.ReadU16(c.S1 + 46u);
                if (c.V0 == 0u)
                {
                    c.V0 = mem.ReadU16(c.S1 + 20u);
                    c.V0 = c.V0 != 0u ? 0xFFFF8000u : 0x8000u;
                    mem.WriteU32(c.S1 + 8u, c.V0);
                    c.V0 = (uint)(short)mem.ReadU16(0x8007308Eu);
                    c.V1 = mem.ReadU16(c.S1 + 46u);
                    c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2u);
                    c.V1 += 1u;
                    c.V0 += c.A0;
                    mem.WriteU32(c.S1 + 132u, c.V0);
                    mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
                }
                // Every pass then runs UnkCollisionFunc2 with 0x801829A8 and the animation at
                // 0x80182A2C before the travel is measured.
                c.A0 = 0x801829A8u;
                c.RA = 0x801CEED0u;
                UnkCollisionFunc2_no1(c, m);
                c.A0 = 0x80182A2Cu;
                c.A1 = c.S1;
                c.RA = 0x801CEEE0u;
                AnimateEntity_no1(c, m);
                // Travel is the current global + (+2) sum against the reference at +132: current
                // minus reference when +20 is 0, and the reverse otherwise. Under 41 it waits.
                // Example: with +20 = 0, global 100 and +2 = 50, the reference is 150. When +2
                // reaches 91 the travel is 41, so +2 is set to 150 - 100 + 40 = 90 and SetStep(5)
                // follows.
                c.V0 = (uint)(short)mem.ReadU16(0x8007308Eu);
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 2u);
                c.A0 = mem.ReadU16(c.S1 + 20u);
                c.V1 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S1 + 132u);
                c.V1 = c.A0 == 0u ? c.V1 - c.V0 : c.V0 - c.V1;
                c.V0 = (int)c.V1 < 41 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    goto L19;
                }
                {
                    c.V0 = mem.ReadU16(c.S1 + 20u);
                    bool mirrored = c.V0 != 0u;
                    c.V0 = mem.ReadU16(c.S1 + 132u);
                    c.V1 = mem.ReadU16(0x8007308Eu);
                    c.V0 -= c.V1;
                    c.V0 = mirrored ? c.V0 - 40u : c.V0 + 40u;
                }
                mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
                c.A0 = 5u;
                c.RA = 0x801CEF70u;
                SetStep_no1(c, m);
                goto L19;

            // Mirrors the handler above with an opposite-signed, smaller word at +8 (0xE000 when
            // +20 is non-zero, 0xFFFFE000 otherwise). Travel is measured the other way round
            // against a limit of 20, and +2 is snapped 20 units back from the reference.
            L9:
                c.V0 = mem.ReadU16(c.S1 + 46u);
                if (c.V0 == 0u)
                {
                    c.V0 = mem.ReadU16(c.S1 + 20u);
                    c.V0 = c.V0 != 0u ? 0xE000u : 0xFFFF0000u | 0x2000u;
                    mem.WriteU32(c.S1 + 8u, c.V0);
                    c.V0 = (uint)(short)mem.ReadU16(0x8007308Eu);
                    c.V1 = mem.ReadU16(c.S1 + 46u);
                    c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2u);
                    c.V1 += 1u;
                    c.V0 += c.A0;
                    mem.WriteU32(c.S1 + 132u, c.V0);
                    mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
                }
                c.A0 = 0x801829A8u;
                c.RA = 0x801CEFD4u;
                UnkCollisionFunc2_no1(c, m);
                c.A0 = 0x80182A2Cu;
                c.A1 = c.S1;
                c.RA = 0x801CEFE4u;
                AnimateEntity_no1(c, m);
                c.V0 = (uint)(short)mem.ReadU16(0x8007308Eu);
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 2u);
                c.A0 = mem.ReadU16(c.S1 + 20u);
                c.V1 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S1 + 132u);
                // Example: with +20 = 0, reference 150 and global 100, +2 = 29 gives 150 - 129 =
                // 21, so +2 becomes 150 - 100 - 20 = 30.
                c.V1 = c.A0 == 0u ? c.V0 - c.V1 : c.V1 - c.V0;
                c.V0 = (int)c.V1 < 21 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    goto L19;
                }
                {
                    c.V0 = mem.ReadU16(c.S1 + 20u);
                    bool mirrored = c.V0 != 0u;
                    c.V0 = mem.ReadU16(c.S1 + 132u);
                    c.V1 = mem.ReadU16(0x8007308Eu);
                    c.V0 -= c.V1;
                    c.V0 = mirrored ? c.V0 + 20u : c.V0 - 20u;
                }
                mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
                // The next step depends on byte +141: 3 when it is set, 7 when it is clear. +141
                // is set only in L15 and cleared in L3 and L14.
                c.V0 = mem.ReadU8(c.S1 + 141u);
                if (c.V0 != 0u)
                {
                    c.A0 = 3u;
                    c.RA = 0x801CF084u;
                    SetStep_no1(c, m);
                    goto L19;
                }
                c.A0 = 7u;
                c.RA = 0x801CF094u;
                SetStep_no1(c, m);
                goto L19;

            // Branches on +46. For 0 it animates with 0x80182A38 and moves to 1 at L12 when the
            // animation returns 0; 1 goes to L13, 2 goes to L14, and other values do nothing.
            L11:
                c.V1 = mem.ReadU16(c.S1 + 46u);
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V1 == 1u)
                {
                    goto L13;
                }
                if (c.V1 != 0u)
                {
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        goto L19;
                    }
                    goto L14;
                }
                c.A0 = 0x80182A38u;
                c.A1 = c.S1;
                c.RA = 0x801CF0E8u;
                AnimateEntity_no1(c, m);
                if (c.V0 != 0u)
                {
                    goto L19;
                }

            // Shared by L3 and L11; it only calls SetSubStep(1).
            L12:
                c.A0 = 1u;
                c.RA = 0x801CF0F8u;
                SetSubStep_no1(c, m);
                goto L19;

            // Animates with 0x801829E0 and calls SetSubStep(2) on a 0 result. Separately, when the
            // word at +80 equals 28, the routine at 0x801CA21C is called with 1723.
            L13:
                c.A0 = 0x801829E0u;
                c.A1 = c.S1;
                c.RA = 0x801CF110u;
                AnimateEntity_no1(c, m);
                if (c.V0 == 0u)
                {
                    c.A0 = 2u;
                    c.RA = 0x801CF120u;
                    SetSubStep_no1(c, m);
                }
                c.V1 = mem.ReadU32(c.S1 + 80u);
                c.V0 = 28u;
                if (c.V1 != c.V0)
                {
                    goto L19;
                }
                c.A0 = 1723u;
                c.RA = 0x801CF138u;
                Dispatcher.Call(c, m, 0x801CA21Cu);
                goto L19;

            // When the animation at 0x80182A24 returns 0, SetStep(6) runs and then byte +141 is
            // cleared.
            L14:
                c.A0 = 0x80182A24u;
                c.A1 = c.S1;
                c.RA = 0x801CF150u;
                AnimateEntity_no1(c, m);
                if (c.V0 != 0u)
                {
                    goto L19;
                }
                c.A0 = 6u;
                c.RA = 0x801CF160u;
                SetStep_no1(c, m);
                mem.WriteU8(c.S1 + 141u, 0);
                goto L19;

            // Waits for byte +140, which L4 or L18 of an entity whose +136 points here sets to 1.
            // Once it is seen, it is cleared so it triggers only once, SetStep(6) runs and +141 is
            // set to 1.
            L15:
                c.V0 = mem.ReadU8(c.S1 + 140u);
                c.A0 = 6u;
                if (c.V0 == 0u)
                {
                    goto L19;
                }
                mem.WriteU8(c.S1 + 140u, 0);
                c.RA = 0x801CF180u;
                SetStep_no1(c, m);
                c.V0 = 1u;
                mem.WriteU8(c.S1 + 141u, (byte)c.V0);
                goto L19;

            // Calls 0x801CA21C with 1664, then tries to allocate from the range starting at
            // 0x8007D858 (0x80080000 - 0x27A8). On success it creates an entity there with
            // argument 2 and sets that entity's +48 to 2. Either way +86 and +60 are cleared and
            // SetStep(9) runs.
            L16:
                c.A0 = 1664u;
                c.RA = 0x801CF194u;
                Dispatcher.Call(c, m, 0x801CA21Cu);
                c.A0 = 0x80080000u - 0x27A8u;
                c.A1 = c.A0 + 0x1780u;
                c.RA = 0x801CF1A4u;
                AllocEntity_no1(c, m);
                c.S2 = c.V0;
                c.A0 = 2u;
                if (c.S2 != 0u)
                {
                    c.A1 = c.S1;
                    c.A2 = c.S2;
                    c.RA = 0x801CF1BCu;
                    CreateEntityFromEntity_no1(c, m);
                    c.V0 = 2u;
                    mem.WriteU16(c.S2 + 48u, (ushort)c.V0);
                }
                c.A0 = 9u;
                mem.WriteU16(c.S1 + 86u, 0);
                mem.WriteU16(c.S1 + 60u, 0);
                c.RA = 0x801CF1D4u;
                SetStep_no1(c, m);
                goto L19;

            // Checks the entity linked at +136. If its +38 halfword is 70, the same value passed
            // when the companions were created, and bit 0x100 of its +52 word is clear, then L18
            // sets its +140 to 1. Otherwise this entity is destroyed and L19 is skipped.
            L17:
                c.S2 = mem.ReadU32(c.S1 + 136u);
                c.V1 = mem.ReadU16(c.S2 + 38u);
                c.V0 = 70u;
                if (c.V1 == c.V0)
                {
                    c.V0 = mem.ReadU32(c.S2 + 52u) & 0x100u;
                    bool parentActive = c.V0 == 0u;
                    c.V0 = 1u;
                    if (parentActive)
                    {
                        goto L18;
                    }
                }
                c.A0 = c.S1;
                c.RA = 0x801CF210u;
                DestroyEntity_no1(c, m);
                goto L20;

            L18:
                mem.WriteU8(c.S2 + 140u, (byte)c.V0);
            }

        // Reached by every handler that does not destroy the entity. The signed +86 picks one of
        // three 8-byte records from 0x80182A68: the first when +86 is below 24, the second for 24
        // to 26, the third for 27 or more. Example: +86 = 26, set in L0 when +48 is 1, adds 8 once
        // and reads the record at 0x80182A70.
        L19:
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 86u);
            c.V1 = 0x80182A68u;
            c.V0 = (int)c.A0 < 24 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V1 += 8u;
            }
            c.V0 = (int)c.A0 < 27 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V1 += 8u;
            }
            // Record layout: the halfwords at record offsets 0 and 2 go to +16 and +18, and the
            // bytes at 4 and 6 go to +70 and +71.
            c.V0 = mem.ReadU16(c.V1);
            c.V1 += 2u;
            mem.WriteU16(c.S1 + 16u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.V1);
            c.V1 += 2u;
            mem.WriteU16(c.S1 + 18u, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.V1);
            mem.WriteU8(c.S1 + 70u, (byte)c.V0);
            c.V0 = mem.ReadU8(c.V1 + 2u);
            mem.WriteU8(c.S1 + 71u, (byte)c.V0);

        // Restores RA and S0..S4 from the offsets the 40-byte prologue used, then releases the
        // frame.
        L20:
            c.RA = mem.ReadU32(c.SP + 36u);
            c.S4 = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 40u;
            return;

        // Reached only through the address table. From here on, S0 is a structure whose first word
        // points to a second record. S1 is a counter that a stage increments when its limit is
        // passed, and its low byte is returned in V0 at L26.
        L21:
            c.A0 = c.S0;
            c.RA = 0x801CF5C4u;
            // UnkPolyFunc2 runs on S0 first, then fixed byte and halfword values are stored into
            // S0. The halfwords at +2 and +6 of the record pointed to by the word at 0x8006C3B8
            // (0x80070000 - 0x3C48) are copied to +20 and +10 of S0's linked record.
            UnkPolyFunc2_no1(c, m);
            c.V0 = 26u;
            mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = 413u;
            mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.V0 = 63u;
            mem.WriteU8(c.S0 + 48u, (byte)c.V0);
            mem.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.V0 = 192u;
            mem.WriteU8(c.S0 + 25u, (byte)c.V0);
            mem.WriteU8(c.S0 + 13u, (byte)c.V0);
            c.V0 = 255u;
            mem.WriteU8(c.S0 + 36u, 0);
            mem.WriteU8(c.S0 + 12u, 0);
            mem.WriteU8(c.S0 + 49u, (byte)c.V0);
            mem.WriteU8(c.S0 + 37u, (byte)c.V0);
            c.A0 = mem.ReadU32(0x80070000u - 0x3C48u);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.A0 + 2u);
            mem.WriteU16(c.V1 + 20u, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.A0 + 6u);
            mem.WriteU16(c.V1 + 10u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V1 = 64u;
            // In the linked record, +28 and +30 both get 64, +42 starts at 128 and +32 at 0. +34
            // is set equal to +32 here and again whenever L22, L23 or L25 change +32.
            mem.WriteU16(c.V0 + 28u, (ushort)c.V1);
            c.V0 = mem.ReadU32(c.S0);
            mem.WriteU16(c.V0 + 30u, (ushort)c.V1);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = 128u;
            mem.WriteU8(c.V1 + 42u, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S0 + 43u);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 |= 16u;
            mem.WriteU8(c.S0 + 43u, (byte)c.V0);
            mem.WriteU16(c.V1 + 32u, 0);
            c.V0 = mem.ReadU32(c.S0);
            c.A1 = mem.ReadU32(0x80070000u - 0x3C48u);
            c.V1 = mem.ReadU16(c.V0 + 32u);
            // S1 is incremented unconditionally. S0+38 becomes the halfword at +36 of the global
            // record plus 3, and S0+50 gets 55, before UnkPrimHelper runs and 0x801CA21C is called
            // with 1650; control then falls into L22.
            c.S1 += 1u;
            mem.WriteU16(c.V0 + 34u, (ushort)c.V1);
            c.V0 = mem.ReadU16(c.A1 + 36u);
            c.A0 = c.S0;
            c.V0 += 3u;
            mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = 55u;
            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.RA = 0x801CF694u;
            UnkPrimHelper_no1(c, m);
            c.A0 = 1650u;
            c.RA = 0x801CF69Cu;
            Dispatcher.Call(c, m, 0x801CA21Cu);

        // Adds 768 to +32 of the linked record on each pass, and finishes at L26 while the signed
        // result is 6144 or less. Beyond that, S1 is incremented, S0+14 becomes 412 and +42
        // becomes 40. Starting from +32 = 0, the ninth addition (6912) is the first to pass the
        // limit.
        L22:
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V1 + 32u);
            c.V0 += 768u;
            mem.WriteU16(c.V1 + 32u, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V1 + 32u);
            mem.WriteU16(c.V1 + 34u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 32u);
            c.V0 = (int)c.V0 < 6145 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = 412u;
                goto L26;
            }
            c.V0 = 412u;
            c.S1 += 1u;
            c.V1 = mem.ReadU32(c.S0);
            mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.V0 = 40u;
            mem.WriteU8(c.V1 + 42u, (byte)c.V0);
            goto L26;

        // Follows the same pattern with a step of 384 and a limit of 8192. Once the limit is
        // passed, S0+14 becomes 414 and the byte pairs 48/24, 25/13, 49/37 and 36/12 get 127, 192,
        // 255 and 64. Bit 1024 is set in S0+50 and +42 of the linked record becomes 64.
        L23:
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V1 + 32u);
            c.V0 += 384u;
            mem.WriteU16(c.V1 + 32u, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V1 + 32u);
            mem.WriteU16(c.V1 + 34u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 32u);
            c.V0 = (int)c.V0 < 8193 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = 414u;
                goto L26;
            }
            c.V0 = 414u;
            c.S1 += 1u;
            mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.V0 = 127u;
            mem.WriteU8(c.S0 + 48u, (byte)c.V0);
            mem.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.V0 = 192u;
            mem.WriteU8(c.S0 + 25u, (byte)c.V0);
            mem.WriteU8(c.S0 + 13u, (byte)c.V0);
            c.V0 = 255u;
            mem.WriteU8(c.S0 + 49u, (byte)c.V0);
            mem.WriteU8(c.S0 + 37u, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 50u);
            c.V1 = mem.ReadU32(c.S0);
            c.A0 = 64u;
            mem.WriteU8(c.S0 + 36u, (byte)c.A0);
            mem.WriteU8(c.S0 + 12u, (byte)c.A0);
            c.V0 |= 1024u;
            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
            mem.WriteU8(c.V1 + 42u, (byte)c.A0);
            goto L26;

        // Adds 64 to +32 and increments S1 once the signed value exceeds 10240. It then falls into
        // L25, which adds another 64, so +32 grows by 128 per pass through here.
        L24:
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V1 + 32u);
            c.V0 += 64u;
            mem.WriteU16(c.V1 + 32u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 32u);
            c.V0 = (int)c.V0 < 10241 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.S1 += 1u;
            }

        // Adds 64 to +32, copies it to +34, and lowers the byte at +42 by one, since adding 255
        // wraps modulo 256. S1 is incremented when that byte reaches 0. Starting from 64 this
        // takes 64 passes; starting from 0 it wraps to 255 first.
        L25:
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V1 + 32u);
            c.V0 += 64u;
            mem.WriteU16(c.V1 + 32u, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V1 + 32u);
            mem.WriteU16(c.V1 + 34u, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU8(c.V1 + 42u);
            c.V0 += 255u;
            mem.WriteU8(c.V1 + 42u, (byte)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU8(c.V0 + 42u);
            if (c.V0 == 0u)
            {
                c.S1 += 1u;
            }

        // Every stage ends here. UnkPrimHelper runs on S0, V0 gets the low byte of S1, and a
        // 32-byte frame is released after RA, S1 and S0 are read from SP+24, SP+20 and SP+16.
        L26:
            c.A0 = c.S0;
            c.RA = 0x801CF834u;
            UnkPrimHelper_no1(c, m);
            c.V0 = c.S1 & 255u;
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 32u;
        }
    }
}
