/*
 * Runs one update of the entity whose address arrives in A0, working on the CpuContext registers
 * and the PSMemory address space. The halfword at +44 holds the current state and picks a handler
 * through a 17-slot address table. Most handlers use three entity fields: the counter byte at
 * +128, the direction halfword at +20 and the flag word at +52. Some claim a 52-byte record from a
 * shared block, keep its address at +124 and its index at +100, and let later states reshape and
 * recolour its four value pairs. States move on by rewriting +44, and some end by spawning
 * entities and destroying this one.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_lib {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMudman(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException for any IMemory that is not a PSMemory.
        var psm = (PSMemory)m;
        // Only bit 2 of the global word at 0x80181ACC is tested below. It is read before the frame
        // is built, so V0 still holds it when the test runs.
        c.V0 = 0x80180000u;
        c.V0 = psm.ReadU32(c.V0 + 6860u);
        {
            c.SP = c.SP - 40u;
            psm.WriteU32(c.SP + 20u, c.S1);
            // S1 holds the entity address for the rest of the routine. Every "+offset" access
            // below is relative to it.
            c.S1 = c.A0;
            psm.WriteU32(c.SP + 36u, c.RA);
            psm.WriteU32(c.SP + 32u, c.S4);
            psm.WriteU32(c.SP + 28u, c.S3);
            psm.WriteU32(c.SP + 24u, c.S2);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u) {
                psm.WriteU32(c.SP + 16u, c.S0);
            } else {
                psm.WriteU32(c.SP + 16u, c.S0);
                // Flag 0x100 is set in the word at +52 whenever the global bit is on. Nothing in
                // this routine clears it, so the clamp below keeps applying on later passes.
                c.V0 = psm.ReadU32(c.S1 + 52u);
                c.V0 = c.V0 | 256u;
                psm.WriteU32(c.S1 + 52u, c.V0);
            }
        }
        c.V0 = psm.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0u) {
            // With flag 0x100 set, any state below 10 is raised to 10 and higher states are kept.
            // For example, state 3 becomes 10 and state 12 stays 12.
            c.V0 = psm.ReadU16(c.S1 + 44u);
            c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = 10;
            } else {
                c.V0 = 10;
                psm.WriteU16(c.S1 + 44u, (ushort)c.V0);
            }
        }
        // States 17 and above (unsigned compare) skip the table and fall straight through to the
        // shared exit with no work done.
        c.V1 = psm.ReadU16(c.S1 + 44u);
        c.V0 = (uint)(c.V1 < 17u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            // The handler word is read from 0x801ADD60 + state*4, since 0x801B0000 - 8864 =
            // 0x801ADD60. State 5, for example, reads 0x801ADD74. Only the 14 addresses listed in
            // the switch are handled here; any other word goes to Dispatcher.Call.
            c.At = 0x801B0000u;
            c.At = c.At + c.V0;
            c.V0 = psm.ReadU32(c.At - 8864);
            switch (c.V0) {
                case 0x801D06E4u: goto L0;
                case 0x801D0758u: goto L1;
                case 0x801D08B8u: goto L2;
                case 0x801D0A78u: goto L3;
                case 0x801D0B64u: goto L6;
                case 0x801D0CECu: goto L7;
                case 0x801D0E30u: goto L12;
                case 0x801D0E8Cu: goto L13;
                case 0x801D0ED8u: goto L14;
                case 0x801D106Cu: goto L16;
                case 0x801D1130u: goto L17;
                case 0x801D1204u: goto L19;
                case 0x801D122Cu: goto L20;
                case 0x801D1274u: goto L21;
                default: Dispatcher.Call(c, m, c.V0); return;
            }
            // Initial state. InitializeEntity_lib is called with the descriptor at 0x801809E0, and
            // +36 is then set to 120. L1 and L14 later copy +36 plus 2 into the claimed record's
            // +38.
            L0: ;
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 2528u;
            c.RA = 0x801D06F4u;
            InitializeEntity_lib(c, m);
            c.V0 = 120u;
            psm.WriteU16(c.S1 + 36u, (ushort)c.V0);
            // Searches for a free slot between 0x800762D8 and 0x8007C0D8 (A1 = A0 + 24064). A zero
            // return means no slot was found, and the companion entity is then simply not made.
            c.A0 = 0x80070000u;
            c.A0 = c.A0 + 25304u;
            c.A1 = c.A0 + 24064u;
            c.RA = 0x801D070Cu;
            AllocEntity_lib(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 78u;
            } else {
                c.A0 = 78u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801D0724u;
                CreateEntityFromEntity_lib(c, m);
                // Writes this entity's address into +156 of the new entity, linking the companion
                // back to it.
                psm.WriteU32(c.S0 + 156u, c.S1);
            }
            // Clears +60, +132 and byte +129, and sets flag 0x2000 in the flag word.
            c.V0 = psm.ReadU32(c.S1 + 52u);
            psm.WriteU16(c.S1 + 60u, (ushort)0);
            psm.WriteU16(c.S1 + 132u, (ushort)0);
            psm.WriteU8(c.S1 + 129u, (byte)0);
            c.V0 = c.V0 | 8192u;
            psm.WriteU32(c.S1 + 52u, c.V0);
            c.RA = 0x801D0744u;
            // The direction halfword at +20 becomes the inverse of bit 0 of the value returned
            // from 0x801C29A4. A returned bit of 1 stores 0, and a bit of 0 stores 1. L2, L3, L6,
            // L7, L14 and L16 use +20 to choose which way values move.
            Dispatcher.Call(c, m, 0x801C29A4u);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            psm.WriteU16(c.S1 + 20u, (ushort)c.V0);
            psm.WriteU32(c.S1 + 96u, 0u);
            goto L21;
            // Waits until UnkCollisionFunc3_lib (descriptor 0x80182E70) returns bit 0 set; until
            // then the state is unchanged. A0 is loaded with 4 on both paths because it is the
            // first argument of the call further down.
            L1: ;
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 11888u;
            c.RA = 0x801D0768u;
            UnkCollisionFunc3_lib(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.A0 = 4u;
                goto L21;
            }
            c.A0 = 4u;
            // The state is advanced before the record claim. If the claim fails, the entity is
            // destroyed at L18 anyway.
            c.V0 = psm.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            psm.WriteU16(c.S1 + 44u, (ushort)c.V0);
            c.V0 = 0x80040000u;
            // Calls the function whose address is stored at 0x8003C7B8, with A0 = 4 and A1 = 1.
            // The low 16 bits of its result, sign-extended, are used as a record index. A value of
            // -1 (0xFFFF) sends control to L18, which destroys this entity.
            c.V0 = psm.ReadU32(c.V0 - 14408);
            c.A1 = 1u;
            c.RA = 0x801D0798u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto L18;
            }
            // Builds index*52 from shifts and adds: ((3k << 2) + k) << 2 = 52k. For example, k = 3
            // gives (36 + 3) * 4 = 156, so the record sits at 0x80086FEC + 156 = 0x80087088.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652u;
            c.A2 = c.V0 + c.V1;
            c.V0 = psm.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            // The index goes to +100 and the record address to +124. Flag 0x800000 stays set while
            // they are held; L3, L6 and L7 clear it after passing the index to 0x8003C7B4.
            psm.WriteU32(c.S1 + 100u, c.A0);
            psm.WriteU32(c.S1 + 124u, c.A2);
            c.V0 = c.V0 | c.V1;
            psm.WriteU32(c.S1 + 52u, c.V0);
            // Fills the record with fixed values: halfwords +26 = 20 and +14 = 631, and bytes +24
            // and +48 = 160. Bytes +37 and +49 get 168, the triples +4..+6 and +16..+18 plus bytes
            // +12, +13, +25 and +36 get 128, and the triples +28..+30 and +40..+42 get 66. L2 and
            // L6 later rewrite those last two triples from the counter.
            c.V0 = 20u;
            psm.WriteU16(c.A2 + 26u, (ushort)c.V0);
            c.V0 = 631u;
            psm.WriteU16(c.A2 + 14u, (ushort)c.V0);
            c.V0 = 128u;
            c.V1 = 160u;
            psm.WriteU8(c.A2 + 24u, (byte)c.V1);
            psm.WriteU8(c.A2 + 48u, (byte)c.V1);
            c.V1 = 168u;
            psm.WriteU8(c.A2 + 12u, (byte)c.V0);
            psm.WriteU8(c.A2 + 36u, (byte)c.V0);
            psm.WriteU8(c.A2 + 13u, (byte)c.V0);
            psm.WriteU8(c.A2 + 25u, (byte)c.V0);
            psm.WriteU8(c.A2 + 6u, (byte)c.V0);
            psm.WriteU8(c.A2 + 5u, (byte)c.V0);
            psm.WriteU8(c.A2 + 4u, (byte)c.V0);
            psm.WriteU8(c.A2 + 18u, (byte)c.V0);
            psm.WriteU8(c.A2 + 17u, (byte)c.V0);
            psm.WriteU8(c.A2 + 16u, (byte)c.V0);
            c.V0 = 66u;
            psm.WriteU8(c.A2 + 37u, (byte)c.V1);
            psm.WriteU8(c.A2 + 49u, (byte)c.V1);
            psm.WriteU8(c.A2 + 30u, (byte)c.V0);
            psm.WriteU8(c.A2 + 29u, (byte)c.V0);
            psm.WriteU8(c.A2 + 28u, (byte)c.V0);
            psm.WriteU8(c.A2 + 42u, (byte)c.V0);
            psm.WriteU8(c.A2 + 41u, (byte)c.V0);
            psm.WriteU8(c.A2 + 40u, (byte)c.V0);
            // +38 gets the entity's +36 plus 2, which is 122 after L0 stored 120. Bits 0x6 are
            // ORed into +50 while its other bits are kept.
            c.V0 = psm.ReadU16(c.S1 + 36u);
            c.V1 = psm.ReadU16(c.A2 + 50u);
            c.V0 = c.V0 + 2u;
            c.V1 = c.V1 | 6u;
            psm.WriteU16(c.A2 + 38u, (ushort)c.V0);
            psm.WriteU16(c.A2 + 50u, (ushort)c.V1);
            // Seeds four pairs (+8/+10, +20/+22, +32/+34, +44/+46) from the entity's +2 and +6.
            // Each first member gets +2 plus 1. The second members get +6 plus 20 for pairs one
            // and two, and +6 plus 22 for pairs three and four. For example, +2 = 100 and +6 = 50
            // give 101 in every first member and 70, 70, 72, 72 as second members.
            c.V0 = psm.ReadU16(c.S1 + 2u);
            c.V0 = c.V0 + 1u;
            psm.WriteU16(c.A2 + 8u, (ushort)c.V0);
            psm.WriteU16(c.A2 + 44u, (ushort)c.V0);
            psm.WriteU16(c.A2 + 32u, (ushort)c.V0);
            psm.WriteU16(c.A2 + 20u, (ushort)c.V0);
            c.V0 = psm.ReadU16(c.S1 + 6u);
            c.V0 = c.V0 + 20u;
            psm.WriteU16(c.A2 + 10u, (ushort)c.V0);
            c.V0 = psm.ReadU16(c.S1 + 6u);
            c.V0 = c.V0 + 22u;
            psm.WriteU16(c.A2 + 34u, (ushort)c.V0);
            c.V0 = psm.ReadU16(c.A2 + 10u);
            c.V1 = psm.ReadU16(c.A2 + 34u);
            psm.WriteU16(c.A2 + 22u, (ushort)c.V0);
            psm.WriteU16(c.A2 + 46u, (ushort)c.V1);
            goto L21;
            // Runs only when the word at 0x8003C898 is even. On odd values the whole state,
            // counter included, is skipped for that pass. The counter byte at +128 drives a
            // 62-pass sequence on the record at +124.
            L2: ;
            c.V0 = 0x80040000u;
            c.V0 = psm.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                c.V0 = 16u;
                goto L21;
            }
            c.V0 = 16u;
            c.V1 = psm.ReadU8(c.S1 + 128u);
            c.A2 = psm.ReadU32(c.S1 + 124u);
            // At counter exactly 16, +8 jumps by 8 before the range steps below. It moves down
            // when +20 is nonzero and up when +20 is zero.
            if (c.V1 == c.V0) {
                c.V0 = psm.ReadU16(c.S1 + 20u);
                if (c.V0 != 0u) {
                    c.V0 = psm.ReadU16(c.A2 + 8u);
                    c.V0 = c.V0 - 8u;
                } else {
                    c.V0 = psm.ReadU16(c.A2 + 8u);
                    c.V0 = c.V0 + 8u;
                }
                psm.WriteU16(c.A2 + 8u, (ushort)c.V0);
            }
            // For counters 0–15, +8 and +20 move one unit in opposite directions: +8 up and +20
            // down when +20 is nonzero, the reverse when zero. The results are copied into +32 and
            // +44, so pairs three and four keep the same first members as pairs one and two.
            c.V0 = psm.ReadU8(c.S1 + 128u);
            c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = psm.ReadU16(c.S1 + 20u);
                if (c.V0 != 0u) {
                    c.V0 = psm.ReadU16(c.A2 + 8u);
                    c.V1 = psm.ReadU16(c.A2 + 20u);
                    c.V0 = c.V0 + 1u;
                    c.V1 = c.V1 - 1u;
                } else {
                    c.V0 = psm.ReadU16(c.A2 + 8u);
                    c.V1 = psm.ReadU16(c.A2 + 20u);
                    c.V0 = c.V0 - 1u;
                    c.V1 = c.V1 + 1u;
                }
                psm.WriteU16(c.A2 + 8u, (ushort)c.V0);
                psm.WriteU16(c.A2 + 20u, (ushort)c.V1);
                c.V0 = psm.ReadU16(c.A2 + 8u);
                c.V1 = psm.ReadU16(c.A2 + 20u);
                psm.WriteU16(c.A2 + 32u, (ushort)c.V0);
                psm.WriteU16(c.A2 + 44u, (ushort)c.V1);
            } else {
                // From counter 16 on, +22 drops by one each pass, and from 32 +10 also drops by
                // one. From 54, +22 gets one back and +10 loses one more, so +22 holds still while
                // +10 falls by 2 per pass.
                c.V0 = psm.ReadU16(c.A2 + 22u);
                c.V0 = c.V0 - 1u;
                psm.WriteU16(c.A2 + 22u, (ushort)c.V0);
                c.V0 = psm.ReadU8(c.S1 + 128u);
                c.V0 = (uint)(c.V0 < 32u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = psm.ReadU16(c.A2 + 10u);
                    c.V0 = c.V0 - 1u;
                    psm.WriteU16(c.A2 + 10u, (ushort)c.V0);
                }
                c.V0 = psm.ReadU8(c.S1 + 128u);
                c.V0 = (uint)(c.V0 < 54u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = psm.ReadU16(c.A2 + 22u);
                    c.V1 = psm.ReadU16(c.A2 + 10u);
                    c.V0 = c.V0 + 1u;
                    c.V1 = c.V1 - 1u;
                    psm.WriteU16(c.A2 + 22u, (ushort)c.V0);
                    psm.WriteU16(c.A2 + 10u, (ushort)c.V1);
                }
            }
            // From counter 61, +8 is nudged one more unit: up when +20 is nonzero, down when zero.
            // Because the state exits at 62, this happens once per run.
            c.V0 = psm.ReadU8(c.S1 + 128u);
            c.V0 = (uint)(c.V0 < 61u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = psm.ReadU16(c.S1 + 20u);
                if (c.V0 != 0u) {
                    c.V0 = psm.ReadU16(c.A2 + 8u);
                    c.V0 = c.V0 + 1u;
                } else {
                    c.V0 = psm.ReadU16(c.A2 + 8u);
                    c.V0 = c.V0 - 1u;
                }
                psm.WriteU16(c.A2 + 8u, (ushort)c.V0);
            }
            // After the increment, both byte triples +28..+30 and +40..+42 are set to counter*2 +
            // 4, stored as a byte. For example, counter 1 gives 6, 61 gives 126 and 62 gives 128.
            c.V0 = psm.ReadU8(c.S1 + 128u);
            c.V0 = c.V0 + 1u;
            psm.WriteU8(c.S1 + 128u, (byte)c.V0);
            c.V0 = psm.ReadU8(c.S1 + 128u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + 4u;
            psm.WriteU8(c.A2 + 30u, (byte)c.V0);
            psm.WriteU8(c.A2 + 29u, (byte)c.V0);
            psm.WriteU8(c.A2 + 28u, (byte)c.V0);
            c.V0 = psm.ReadU8(c.S1 + 128u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + 4u;
            psm.WriteU8(c.A2 + 42u, (byte)c.V0);
            psm.WriteU8(c.A2 + 41u, (byte)c.V0);
            psm.WriteU8(c.A2 + 40u, (byte)c.V0);
            // The state stays put until the counter reaches 62. Then the counter is reset to 0 and
            // L15 adds one to the state at +44.
            c.V0 = psm.ReadU8(c.S1 + 128u);
            c.V0 = (uint)(c.V0 < 62u ? 1 : 0);
            if (c.V0 != 0u) {
                goto L21;
            }
            c.V0 = psm.ReadU16(c.S1 + 44u);
            psm.WriteU8(c.S1 + 128u, (byte)0);
            goto L15;
            // Runs only on passes where the word at 0x8003C898 is a multiple of 6. HI of A0 *
            // 0xAAAAAAAB, shifted right by 2, gives floor(A0 / 6), and multiplying back by 6 must
            // equal A0. For example, 12 gives HI 8, then 2, then 12, so the state proceeds; 13
            // also gives HI 8, but 12 != 13, so it exits.
            L3: ;
            c.V0 = 0xAAAA0000u;
            c.A0 = 0x80040000u;
            c.A0 = psm.ReadU32(c.A0 - 13928);
            c.V0 = c.V0 | 43691u;
            ulong res = (ulong)c.A0 * (ulong)c.V0;
            c.LO = (uint)res;
            c.HI = (uint)(res >> 32);
            c.V1 = c.HI;
            c.V1 = c.V1 >> 2;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            if (c.A0 != c.V0) {
                c.V0 = 6u;
                goto L21;
            }
            // +46 is set to 6 on both branches. Then +8 moves one unit: up when +20 is nonzero,
            // down when zero.
            c.V0 = 6u;
            c.A2 = psm.ReadU32(c.S1 + 124u);
            c.V1 = psm.ReadU16(c.S1 + 20u);
            if (c.V1 == 0u) {
                psm.WriteU16(c.S1 + 46u, (ushort)c.V0);
            } else {
                psm.WriteU16(c.S1 + 46u, (ushort)c.V0);
                c.V0 = psm.ReadU16(c.A2 + 8u);
                c.V0 = c.V0 + 1u;
                goto L4;
            }
            c.V0 = psm.ReadU16(c.A2 + 8u);
            c.V0 = c.V0 - 1u;
            L4: ;
            psm.WriteU16(c.A2 + 8u, (ushort)c.V0);
            // The counter is stored incremented on every gated pass. While its old value is below
            // 4 the state just exits, so the code below runs on the fifth gated pass.
            c.V0 = psm.ReadU8(c.S1 + 128u);
            c.V1 = c.V0 + 1u;
            c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
            if (c.V0 != 0u) {
                psm.WriteU8(c.S1 + 128u, (byte)c.V1);
                goto L21;
            }
            psm.WriteU8(c.S1 + 128u, (byte)c.V1);
            // Recovers the record index from its address. The offset (address - 0x80086FEC) is
            // 52k; multiplying it by 0xC4EC4EC5 leaves 4k in LO, and an arithmetic shift right by
            // 2 gives k. For example, k = 3 gives offset 156, LO 12, index 3.
            c.V1 = 0xC4EC0000u;
            c.V1 = c.V1 | 20165u;
            c.A2 = psm.ReadU32(c.S1 + 124u);
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 28652u;
            c.V0 = c.A2 - c.V0;
            long resMul = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)resMul;
            c.HI = (uint)(resMul >> 32);
            c.V0 = 0x80040000u;
            // The recovered index is passed in A0 to the routine whose address is stored at
            // 0x8003C7B4.
            c.V0 = psm.ReadU32(c.V0 - 14412);
            c.A0 = c.LO;
            c.A0 = (uint)((int)c.A0 >> 2);
            c.RA = 0x801D0B20u;
            Dispatcher.Call(c, m, c.V0);
            // Clears flag 0x800000 with mask 0xFF7FFFFF. The word at +8 is then set to 0x4000 when
            // +20 is nonzero, or to -0x4000 (0xFFFFC000) when zero. Finally +86 is set to 1, the
            // counter to 0 and the state to 6.
            c.A0 = 0xFF7F0000u;
            c.A0 = c.A0 | 65535u;
            c.V0 = psm.ReadU32(c.S1 + 52u);
            c.V1 = psm.ReadU16(c.S1 + 20u);
            c.V0 = c.V0 & c.A0;
            if (c.V1 == 0u) {
                psm.WriteU32(c.S1 + 52u, c.V0);
            } else {
                psm.WriteU32(c.S1 + 52u, c.V0);
                c.V0 = 16384u;
                goto L5;
            }
            c.V0 = 0xFFFFC000u;
            L5: ;
            psm.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = 1u;
            psm.WriteU16(c.S1 + 86u, (ushort)c.V0);
            c.V0 = 6u;
            psm.WriteU8(c.S1 + 128u, (byte)0);
            psm.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto L21;
            // Uses the same even-pass gate and counter ranges as L2. Below 16 the pairs move
            // inward or outward, from 16, 32 and 54 +22 and +10 fall, and the triples are
            // recoloured as counter*2 + 4. L2's jump at 16 and nudge at 61 are left out. At 62 the
            // index is passed to 0x8003C7B4 and control continues at L10/L11 instead of adding one
            // to the state.
            L6: ;
            c.V0 = 0x80040000u;
            c.V0 = psm.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                goto L21;
            }
            c.V0 = psm.ReadU8(c.S1 + 128u);
            c.A2 = psm.ReadU32(c.S1 + 124u);
            c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = psm.ReadU16(c.S1 + 20u);
                if (c.V0 != 0u) {
                    c.V0 = psm.ReadU16(c.A2 + 8u);
                    c.V1 = psm.ReadU16(c.A2 + 20u);
                    c.V0 = c.V0 + 1u;
                    c.V1 = c.V1 - 1u;
                } else {
                    c.V0 = psm.ReadU16(c.A2 + 8u);
                    c.V1 = psm.ReadU16(c.A2 + 20u);
                    c.V0 = c.V0 - 1u;
                    c.V1 = c.V1 + 1u;
                }
                psm.WriteU16(c.A2 + 8u, (ushort)c.V0);
                psm.WriteU16(c.A2 + 20u, (ushort)c.V1);
                c.V0 = psm.ReadU16(c.A2 + 8u);
                c.V1 = psm.ReadU16(c.A2 + 20u);
                psm.WriteU16(c.A2 + 32u, (ushort)c.V0);
                psm.WriteU16(c.A2 + 44u, (ushort)c.V1);
            } else {
                c.V0 = psm.ReadU16(c.A2 + 22u);
                c.V0 = c.V0 - 1u;
                psm.WriteU16(c.A2 + 22u, (ushort)c.V0);
                c.V0 = psm.ReadU8(c.S1 + 128u);
                c.V0 = (uint)(c.V0 < 32u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = psm.ReadU16(c.A2 + 10u);
                    c.V0 = c.V0 - 1u;
                    psm.WriteU16(c.A2 + 10u, (ushort)c.V0);
                }
                c.V0 = psm.ReadU8(c.S1 + 128u);
                c.V0 = (uint)(c.V0 < 54u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = psm.ReadU16(c.A2 + 22u);
                    c.V1 = psm.ReadU16(c.A2 + 10u);
                    c.V0 = c.V0 + 1u;
                    c.V1 = c.V1 - 1u;
                    psm.WriteU16(c.A2 + 22u, (ushort)c.V0);
                    psm.WriteU16(c.A2 + 10u, (ushort)c.V1);
                }
            }
            c.V0 = psm.ReadU8(c.S1 + 128u);
            c.V0 = c.V0 + 1u;
            psm.WriteU8(c.S1 + 128u, (byte)c.V0);
            c.V0 = psm.ReadU8(c.S1 + 128u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + 4u;
            psm.WriteU8(c.A2 + 30u, (byte)c.V0);
            psm.WriteU8(c.A2 + 29u, (byte)c.V0);
            psm.WriteU8(c.A2 + 28u, (byte)c.V0);
            c.V0 = psm.ReadU8(c.S1 + 128u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + 4u;
            psm.WriteU8(c.A2 + 42u, (byte)c.V0);
            psm.WriteU8(c.A2 + 41u, (byte)c.V0);
            psm.WriteU8(c.A2 + 40u, (byte)c.V0);
            c.V0 = psm.ReadU8(c.S1 + 128u);
            c.V0 = (uint)(c.V0 < 62u ? 1 : 0);
            if (c.V0 != 0u) {
                c.V1 = 0xC4EC0000u;
                goto L21;
            }
            c.V1 = 0xC4EC0000u;
            c.V1 = c.V1 | 20165u;
            c.A2 = psm.ReadU32(c.S1 + 124u);
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 28652u;
            c.V0 = c.A2 - c.V0;
            long resMul2 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)resMul2;
            c.HI = (uint)(resMul2 >> 32);
            c.V0 = 0x80040000u;
            c.V0 = psm.ReadU32(c.V0 - 14412);
            c.A0 = c.LO;
            c.A0 = (uint)((int)c.A0 >> 2);
            c.RA = 0x801D0CC8u;
            Dispatcher.Call(c, m, c.V0);
            // After flag 0x800000 is cleared, the direction decides the branch. A zero +20 goes to
            // L10, which stores 0xFFFFC000 in +8; a nonzero +20 goes to L11 with 0x4000. Both then
            // set +86 to 1 and the state to 6.
            c.A0 = 0xFF7F0000u;
            c.A0 = c.A0 | 65535u;
            c.V0 = psm.ReadU32(c.S1 + 52u);
            c.V1 = psm.ReadU16(c.S1 + 20u);
            c.V0 = c.V0 & c.A0;
            if (c.V1 == 0u) {
                psm.WriteU32(c.S1 + 52u, c.V0);
                goto L10;
            }
            psm.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = 16384u;
            goto L11;
            // Even-pass gate, then a 107-pass sequence. Below counter 62, +8 rises and +20 falls
            // when +20 is nonzero, and the reverse happens when it is zero. From 62, +22 and +10
            // both drop by one each pass and the pair moves the opposite way, undoing the earlier
            // spread.
            L7: ;
            c.V0 = 0x80040000u;
            c.V0 = psm.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                goto L21;
            }
            c.V0 = psm.ReadU8(c.S1 + 128u);
            c.A2 = psm.ReadU32(c.S1 + 124u);
            c.V0 = (uint)(c.V0 < 62u ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = psm.ReadU16(c.S1 + 20u);
                if (c.V0 != 0u) {
                    goto L8;
                }
                c.V0 = psm.ReadU16(c.A2 + 8u);
                c.V1 = psm.ReadU16(c.A2 + 20u);
                c.V0 = c.V0 - 1u;
                c.V1 = c.V1 + 1u;
                goto L9;
            }
            c.V0 = psm.ReadU16(c.A2 + 22u);
            c.V1 = psm.ReadU16(c.A2 + 10u);
            c.V0 = c.V0 - 1u;
            c.V1 = c.V1 - 1u;
            psm.WriteU16(c.A2 + 22u, (ushort)c.V0);
            psm.WriteU16(c.A2 + 10u, (ushort)c.V1);
            c.V0 = psm.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u) {
                c.V0 = psm.ReadU16(c.A2 + 8u);
                c.V1 = psm.ReadU16(c.A2 + 20u);
                c.V0 = c.V0 - 1u;
                c.V1 = c.V1 + 1u;
                goto L9;
            }
            L8: ;
            c.V0 = psm.ReadU16(c.A2 + 8u);
            c.V1 = psm.ReadU16(c.A2 + 20u);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 - 1u;
            // L9 writes the new +8/+20 values for both ranges and copies them into +32/+44.
            L9: ;
            psm.WriteU16(c.A2 + 8u, (ushort)c.V0);
            psm.WriteU16(c.A2 + 20u, (ushort)c.V1);
            c.V0 = psm.ReadU16(c.A2 + 8u);
            c.V1 = psm.ReadU16(c.A2 + 20u);
            psm.WriteU16(c.A2 + 32u, (ushort)c.V0);
            psm.WriteU16(c.A2 + 44u, (ushort)c.V1);
            c.V0 = psm.ReadU8(c.S1 + 128u);
            c.V0 = c.V0 + 1u;
            psm.WriteU8(c.S1 + 128u, (byte)c.V0);
            // When the counter reaches 107, the record index is recovered and passed to 0x8003C7B4
            // as in L3. The shared tail at L10/L11 then sets +8, +86 and the state.
            c.V0 = psm.ReadU8(c.S1 + 128u);
            c.V0 = (uint)(c.V0 < 107u ? 1 : 0);
            if (c.V0 != 0u) {
                c.V1 = 0xC4EC0000u;
                goto L21;
            }
            c.V1 = 0xC4EC0000u;
            c.V1 = c.V1 | 20165u;
            c.A2 = psm.ReadU32(c.S1 + 124u);
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 28652u;
            c.V0 = c.A2 - c.V0;
            long resMul3 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)resMul3;
            c.HI = (uint)(resMul3 >> 32);
            c.V0 = 0x80040000u;
            c.V0 = psm.ReadU32(c.V0 - 14412);
            c.A0 = c.LO;
            c.A0 = (uint)((int)c.A0 >> 2);
            c.RA = 0x801D0DF0u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 0xFF7F0000u;
            c.A0 = c.A0 | 65535u;
            c.V0 = psm.ReadU32(c.S1 + 52u);
            c.V1 = psm.ReadU16(c.S1 + 20u);
            c.V0 = c.V0 & c.A0;
            if (c.V1 == 0u) {
                psm.WriteU32(c.S1 + 52u, c.V0);
            } else {
                psm.WriteU32(c.S1 + 52u, c.V0);
                c.V0 = 16384u;
                goto L11;
            }
            // L10 and L11 are shared by L6 and L7. L10 supplies -0x4000 for a zero direction, and
            // L11 stores whatever V0 holds into +8, sets +86 to 1 and sets the state to 6.
            L10: ;
            c.V0 = 0xFFFFC000u;
            L11: ;
            psm.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = 1u;
            psm.WriteU16(c.S1 + 86u, (ushort)c.V0);
            c.V0 = 6u;
            psm.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto L21;
            // Animates with the table at 0x80182E3C, then calls UnkCollisionFunc2_lib with
            // 0x80182E80. Its result is kept in S0, a saved register, so it survives the call to
            // GetDistanceToPlayerX_lib.
            L12: ;
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 11836u;
            c.A1 = c.S1;
            c.RA = 0x801D0E40u;
            AnimateEntity_lib(c, m);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 11904u;
            c.RA = 0x801D0E50u;
            UnkCollisionFunc2_lib(c, m);
            c.V1 = 3u;
            psm.WriteU16(c.S1 + 60u, (ushort)c.V1);
            c.S0 = c.V0;
            c.RA = 0x801D0E60u;
            GetDistanceToPlayerX_lib(c, m);
            // A signed distance under 64 clears +80 and +82 and selects state 7. The collision
            // test after it always runs and overrides: any of bits 0xE0 set gives state 8. For
            // example, distance 40 with result 0x20 ends in state 8, and distance 80 with result 0
            // leaves the state unchanged.
            c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = 7u;
            } else {
                c.V0 = 7u;
                psm.WriteU16(c.S1 + 80u, (ushort)0);
                psm.WriteU16(c.S1 + 82u, (ushort)0);
                psm.WriteU16(c.S1 + 44u, (ushort)c.V0);
            }
            c.V0 = c.S0 & 224u;
            if (c.V0 == 0u) {
                c.V0 = 8u;
                goto L21;
            }
            c.V0 = 8u;
            psm.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto L21;
            // Animates with the table at 0x80182E4C. A zero return sets byte +129 to 1, clears +80
            // and +82 and returns to state 6.
            L13: ;
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 11852u;
            c.A1 = c.S1;
            c.RA = 0x801D0E9Cu;
            AnimateEntity_lib(c, m);
            if (c.V0 != 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                psm.WriteU8(c.S1 + 129u, (byte)c.V0);
                c.V0 = 6u;
                psm.WriteU16(c.S1 + 80u, (ushort)0);
                psm.WriteU16(c.S1 + 82u, (ushort)0);
                psm.WriteU16(c.S1 + 44u, (ushort)c.V0);
            }
            // The 32-bit read at +80 spans both halfwords cleared above, so right after that reset
            // it reads 0. Sound 1932 is played on passes where this word equals 3.
            c.V1 = psm.ReadU32(c.S1 + 80u);
            c.V0 = 3u;
            if (c.V1 != c.V0) {
                goto L21;
            }
            c.A0 = 1932u;
            c.RA = 0x801D0ED0u;
            PlaySfxPositional_lib(c, m);
            goto L21;
            // Claims a record as L1 does: A0 = 4 and A1 = 1, and -1 destroys this entity at L18.
            // It fills the record with the same constants, except that the triples +28..+30 and
            // +40..+42 start at 128 instead of 66.
            L14: ;
            c.A0 = 4u;
            c.V0 = 0x80040000u;
            c.V0 = psm.ReadU32(c.V0 - 14408);
            c.A1 = 1u;
            c.RA = 0x801D0EF0u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto L18;
            }
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652u;
            c.A2 = c.V0 + c.V1;
            c.V0 = psm.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            psm.WriteU32(c.S1 + 100u, c.A0);
            psm.WriteU32(c.S1 + 124u, c.A2);
            c.V0 = c.V0 | c.V1;
            psm.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = 20u;
            psm.WriteU16(c.A2 + 26u, (ushort)c.V0);
            c.V0 = 631u;
            psm.WriteU16(c.A2 + 14u, (ushort)c.V0);
            c.V0 = 128u;
            c.V1 = 160u;
            psm.WriteU8(c.A2 + 24u, (byte)c.V1);
            psm.WriteU8(c.A2 + 48u, (byte)c.V1);
            c.V1 = 168u;
            psm.WriteU8(c.A2 + 12u, (byte)c.V0);
            psm.WriteU8(c.A2 + 36u, (byte)c.V0);
            psm.WriteU8(c.A2 + 13u, (byte)c.V0);
            psm.WriteU8(c.A2 + 25u, (byte)c.V0);
            psm.WriteU8(c.A2 + 37u, (byte)c.V1);
            psm.WriteU8(c.A2 + 49u, (byte)c.V1);
            psm.WriteU8(c.A2 + 6u, (byte)c.V0);
            psm.WriteU8(c.A2 + 5u, (byte)c.V0);
            psm.WriteU8(c.A2 + 4u, (byte)c.V0);
            psm.WriteU8(c.A2 + 18u, (byte)c.V0);
            psm.WriteU8(c.A2 + 17u, (byte)c.V0);
            psm.WriteU8(c.A2 + 16u, (byte)c.V0);
            psm.WriteU8(c.A2 + 30u, (byte)c.V0);
            psm.WriteU8(c.A2 + 29u, (byte)c.V0);
            psm.WriteU8(c.A2 + 28u, (byte)c.V0);
            psm.WriteU8(c.A2 + 42u, (byte)c.V0);
            psm.WriteU8(c.A2 + 41u, (byte)c.V0);
            psm.WriteU8(c.A2 + 40u, (byte)c.V0);
            c.V0 = psm.ReadU16(c.S1 + 36u);
            c.V1 = psm.ReadU16(c.A2 + 50u);
            c.V0 = c.V0 + 2u;
            c.V1 = c.V1 | 6u;
            psm.WriteU16(c.A2 + 38u, (ushort)c.V0);
            psm.WriteU16(c.A2 + 50u, (ushort)c.V1);
            // The first members are placed around the entity's +2 according to direction. With +20
            // nonzero, +8 gets +2 + 17 and +20 gets +2 - 15; with +20 zero the two are swapped.
            // Both are then copied into +32/+44. For example, +2 = 100 with a nonzero direction
            // gives 117 and 85.
            c.V0 = psm.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u) {
                c.V0 = psm.ReadU16(c.S1 + 2u);
                c.V0 = c.V0 + 17u;
                psm.WriteU16(c.A2 + 8u, (ushort)c.V0);
                c.V0 = psm.ReadU16(c.S1 + 2u);
                c.V0 = c.V0 - 15u;
            } else {
                c.V0 = psm.ReadU16(c.S1 + 2u);
                c.V0 = c.V0 - 15u;
                psm.WriteU16(c.A2 + 8u, (ushort)c.V0);
                c.V0 = psm.ReadU16(c.S1 + 2u);
                c.V0 = c.V0 + 17u;
            }
            psm.WriteU16(c.A2 + 20u, (ushort)c.V0);
            c.V0 = psm.ReadU16(c.A2 + 8u);
            c.V1 = psm.ReadU16(c.A2 + 20u);
            psm.WriteU16(c.A2 + 32u, (ushort)c.V0);
            psm.WriteU16(c.A2 + 44u, (ushort)c.V1);
            // The second members are +6 - 19 for pairs one and two and +6 + 21 for pairs three and
            // four. With +6 = 50 these are 31 and 71.
            c.V0 = psm.ReadU16(c.S1 + 6u);
            c.V0 = c.V0 - 19u;
            psm.WriteU16(c.A2 + 10u, (ushort)c.V0);
            psm.WriteU16(c.A2 + 22u, (ushort)c.V0);
            c.V0 = psm.ReadU16(c.S1 + 6u);
            c.V0 = c.V0 + 21u;
            psm.WriteU16(c.A2 + 34u, (ushort)c.V0);
            psm.WriteU16(c.A2 + 46u, (ushort)c.V0);
            // Clears +86, the counter, +46 and +60, plays sound 1650, then adds one to the state
            // through L15.
            c.A0 = 1650u;
            psm.WriteU16(c.S1 + 86u, (ushort)0);
            psm.WriteU8(c.S1 + 128u, (byte)0);
            psm.WriteU16(c.S1 + 46u, (ushort)0);
            psm.WriteU16(c.S1 + 60u, (ushort)0);
            c.RA = 0x801D1058u;
            PlaySfxPositional_lib(c, m);
            c.V0 = psm.ReadU16(c.S1 + 44u);
            // L15 is shared with L2. V0 must already hold the current state when control arrives,
            // and the incremented value is written back to +44.
            L15: ;
            c.V0 = c.V0 + 1u;
            psm.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto L21;
            // Even-pass gate, then a 39-pass run. Below counter 16 only +8 moves, down when +20 is
            // nonzero and up when zero; the other three first members are read and written back
            // unchanged. Below 38, +22 and +10 both rise by one.
            L16: ;
            c.V0 = 0x80040000u;
            c.V0 = psm.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                goto L21;
            }
            c.V0 = psm.ReadU8(c.S1 + 128u);
            c.A2 = psm.ReadU32(c.S1 + 124u);
            c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = psm.ReadU16(c.S1 + 20u);
                if (c.V0 != 0u) {
                    c.V0 = psm.ReadU16(c.A2 + 8u);
                    c.V1 = psm.ReadU16(c.A2 + 20u);
                    c.A0 = psm.ReadU16(c.A2 + 32u);
                    c.A1 = psm.ReadU16(c.A2 + 44u);
                    c.V0 = c.V0 - 1u;
                } else {
                    c.V0 = psm.ReadU16(c.A2 + 8u);
                    c.V1 = psm.ReadU16(c.A2 + 20u);
                    c.A0 = psm.ReadU16(c.A2 + 32u);
                    c.A1 = psm.ReadU16(c.A2 + 44u);
                    c.V0 = c.V0 + 1u;
                }
                psm.WriteU16(c.A2 + 8u, (ushort)c.V0);
                psm.WriteU16(c.A2 + 20u, (ushort)c.V1);
                psm.WriteU16(c.A2 + 32u, (ushort)c.A0);
                psm.WriteU16(c.A2 + 44u, (ushort)c.A1);
            }
            c.V0 = psm.ReadU8(c.S1 + 128u);
            c.V0 = (uint)(c.V0 < 38u ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = psm.ReadU16(c.A2 + 22u);
                c.V1 = psm.ReadU16(c.A2 + 10u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 + 1u;
                psm.WriteU16(c.A2 + 22u, (ushort)c.V0);
                psm.WriteU16(c.A2 + 10u, (ushort)c.V1);
            }
            // The counter is stored incremented on both paths. Once its old value is 39 or more,
            // the entity goes straight to L18 and is destroyed.
            c.V0 = psm.ReadU8(c.S1 + 128u);
            c.V1 = c.V0 + 1u;
            c.V0 = (uint)(c.V0 < 39u ? 1 : 0);
            if (c.V0 != 0u) {
                psm.WriteU8(c.S1 + 128u, (byte)c.V1);
                goto L21;
            }
            psm.WriteU8(c.S1 + 128u, (byte)c.V1);
            goto L18;
            // Spawns four entities in a loop, then one more, plays a sound and destroys this
            // entity. S3 counts attempts and S2 steps 8 bytes through word pairs at
            // 0x80182E88/0x80182E8C. Both advance whether or not a slot was found, so attempt n
            // always uses the pair at offset 8n (0, 8, 16, 24).
            L17: ;
            c.S3 = 0u;
            c.S4 = 0x80080000u;
            c.S4 = c.S4 - 10152u;
            c.S2 = 0u;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                // Slots are searched between 0x8007D858 and 0x8007EFD8 (S4 + 6016). S4 is a saved
                // register, so the base survives the calls inside the loop.
                c.A1 = c.S4 + 6016u;
                c.RA = 0x801D114Cu;
                AllocEntity_lib(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.S3 = c.S3 + 1u;
                } else {
                    c.S3 = c.S3 + 1u;
                    c.A0 = 77u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801D1168u;
                    // Each child is made from id 77 and gets 16 or 17 in +86 (16 plus bit 0 of
                    // Random_lib). It also gets state 11, +8 and +12 from the current table pair,
                    // and flag 0x2000.
                    MakeEntityFromId_lib(c, m);
                    c.RA = 0x801D1170u;
                    Random_lib(c, m);
                    c.V0 = c.V0 & 1u;
                    c.V0 = c.V0 + 16u;
                    psm.WriteU16(c.S0 + 86u, (ushort)c.V0);
                    c.V0 = 11u;
                    psm.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    c.At = 0x80180000u;
                    c.At = c.At + c.S2;
                    c.V0 = psm.ReadU32(c.At + 11912);
                    psm.WriteU32(c.S0 + 8u, c.V0);
                    c.V0 = psm.ReadU32(c.S0 + 52u);
                    c.At = 0x80180000u;
                    c.At = c.At + c.S2;
                    c.V1 = psm.ReadU32(c.At + 11916);
                    c.V0 = c.V0 | 8192u;
                    psm.WriteU32(c.S0 + 52u, c.V0);
                    psm.WriteU32(c.S0 + 12u, c.V1);
                }
                // The signed test gives exactly four attempts, since S3 starts at 0 and rises by
                // one per iteration whatever the allocation result.
                c.V0 = (uint)((int)c.S3 < 4 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S2 = c.S2 + 8u;
            }
            c.S2 = c.S2 + 8u;
            // One more slot from the same range becomes a child through CreateEntityFromEntity_lib
            // with 2, and its +48 is set to 2. If no slot is free, only the sound and the destroy
            // follow.
            c.A0 = c.S4;
            c.A1 = c.A0 + 6016u;
            c.RA = 0x801D11CCu;
            AllocEntity_lib(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 2u;
            } else {
                c.A0 = 2u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801D11E4u;
                CreateEntityFromEntity_lib(c, m);
                c.V0 = 2u;
                psm.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            c.A0 = 1579u;
            c.RA = 0x801D11F4u;
            PlaySfxPositional_lib(c, m);
            // L18 is the common destroy path. L1 and L14 reach it when a record claim returns -1,
            // L16 when it finishes, and L17 after spawning. A0 is set to this entity before
            // DestroyEntity_lib.
            L18: ;
            c.A0 = c.S1;
            c.RA = 0x801D11FCu;
            DestroyEntity_lib(c, m);
            goto L21;
            L19: ;
            // MoveEntity_lib is called with A0 still holding the entity address passed in, since
            // nothing before the table jump changes A0. Afterwards flags 0xC0000000 are set and
            // the word at +12 grows by 0x4000 on each pass through this state.
            c.RA = 0x801D120Cu;
            MoveEntity_lib(c, m);
            c.V0 = 0xC0000000u;
            c.V1 = psm.ReadU32(c.S1 + 52u);
            c.A0 = psm.ReadU32(c.S1 + 12u);
            c.V1 = c.V1 | c.V0;
            c.A0 = c.A0 + 16384u;
            psm.WriteU32(c.S1 + 52u, c.V1);
            psm.WriteU32(c.S1 + 12u, c.A0);
            goto L21;
            L20: ;
            // Counts rising edges of bit 0x80 in the halfword at 0x80097490. The first pass that
            // sees the bit set increments +86 and sets bit 0 of +48, and later set passes do
            // nothing while +48 is nonzero. A pass with the bit clear zeroes +48, so the next set
            // bit counts again. For example, set, set, clear, set raises +86 by 2.
            c.V0 = 0x80090000u;
            c.V0 = psm.ReadU16(c.V0 + 29840);
            c.V0 = c.V0 & 128u;
            if (c.V0 != 0u) {
                c.V0 = psm.ReadU16(c.S1 + 48u);
                if (c.V0 == 0u) {
                    c.V0 = psm.ReadU16(c.S1 + 86u);
                    c.V1 = psm.ReadU16(c.S1 + 48u);
                    c.V0 = c.V0 + 1u;
                    c.V1 = c.V1 | 1u;
                    psm.WriteU16(c.S1 + 86u, (ushort)c.V0);
                    psm.WriteU16(c.S1 + 48u, (ushort)c.V1);
                }
            } else {
                psm.WriteU16(c.S1 + 48u, (ushort)0);
            }
        }
        // Shared exit for the handled states: restores RA and S0–S4 from the frame and releases
        // its 40 bytes of stack.
        L21: ;
        c.RA = psm.ReadU32(c.SP + 36u);
        c.S4 = psm.ReadU32(c.SP + 32u);
        c.S3 = psm.ReadU32(c.SP + 28u);
        c.S2 = psm.ReadU32(c.SP + 24u);
        c.S1 = psm.ReadU32(c.SP + 20u);
        c.S0 = psm.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
        return;
    }
}
