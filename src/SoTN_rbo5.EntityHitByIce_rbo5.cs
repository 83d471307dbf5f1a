/*
 * Animates an entity built from a chain of 24 linked primitive nodes that scatter outward around
 * the entity and then drift and fade, and shifts a block of 16 position records. The first method
 * uses the halfword at entity+44 as its state: 0 sets up the chain and colors, 1 waits for a
 * trigger, 2 counts down and destroys. Every state that does not destroy ends in the same 24-pass
 * loop that positions and animates each node. Stack slots SP+16, SP+24 and SP+32 hold the loop
 * count, the trigger flag and a table pointer across calls that may overwrite the argument
 * registers. The second method adds a fixed X/Y offset to each of 16 records.
 */
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled;

public static partial class SoTN_rbo5 {
    /// <summary>
    /// Takes the entity pointer in A0. It keeps it in S3 for the whole call and saves RA, FP and
    /// S0–S7 in an 80-byte frame that is restored at the end.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void  EntityHitByIce_rbo5(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(object)m;
    // Copies two halfwords from fixed memory into entity+2 and entity+6; the node loop uses these
    // as the centre X and Y that every vertex is offset from.
    c.V0 = 2147942400u;
    c.V0 = a.ReadU16(c.V0 + 25306u);
    c.SP = c.SP - 80u;
    a.WriteU32(c.SP+52u, c.S3);
    c.S3 = c.A0;
    a.WriteU32(c.SP+76u, c.RA);
    a.WriteU32(c.SP+72u, c.FP);
    a.WriteU32(c.SP+68u, c.S7);
    a.WriteU32(c.SP+64u, c.S6);
    a.WriteU32(c.SP+60u, c.S5);
    a.WriteU32(c.SP+56u, c.S4);
    a.WriteU32(c.SP+48u, c.S2);
    a.WriteU32(c.SP+44u, c.S1);
    a.WriteU32(c.SP+40u, c.S0);
    a.WriteU16(c.S3 + 2u, (ushort)(c.V0));
    c.V0 = 2147942400u;
    c.V0 = a.ReadU16(c.V0 + 25310u);
    a.WriteU16(c.S3 + 6u, (ushort)(c.V0));
    c.V0 = 2149384192u;
    c.V0 = a.ReadU32(c.V0 + 17228u);
    c.V1 = 65536u;
    c.V0 = c.V0 & c.V1;
    // The trigger flag at SP+24 starts as 1 only when bit 0x10000 of the word read here is clear,
    // because the masked value is either 0 or 65536.
    c.V0 = (uint)(((int)(c.V0)) < 1 ? 1 : 0);
    a.WriteU32(c.SP+24u, c.V0);
    c.V1 = a.ReadU16(c.S3 + 44u);
    c.V0 = 1u;
    // State dispatch on entity+44. State 1 goes to the trigger checks, 0 goes to setup, 2 goes to
    // the countdown, and any higher value goes straight to the node loop with S4 already set.
    if (c.V1 == c.V0) {
        c.V0 = (uint)((((int)(c.V1)) < 2) ? 1 : 0);
        goto L_80121388;
    }
    c.V0 = (uint)((((int)(c.V1)) < 2) ? 1 : 0);
    if (c.V0 != 0) {
        if (c.V1 == 0u) {
            c.A0 = 5u;
            goto L_801213D8;
        }
        c.A0 = 5u;
        // S4 = 524288 is half of 2^20 and is added before each >>20, so the scaled products round
        // to the nearest whole value rather than truncating.
        c.S4 = 524288u;
        goto L_80121694;
    }
    c.V0 = 2u;
    if (c.V1 == c.V0) {
        c.S4 = 524288u;
        goto L_80121410;
    }
    c.S4 = 524288u;
    goto L_80121694;
    L_801213D8:
    c.V0 = 2147745792u;
    c.V0 = a.ReadU32(c.V0 - 14408u);
    c.A1 = 24u;
    // RA gets a return-address value before each call, matching the call convention the dispatcher
    // and callees expect.
    c.RA = 2149374276u;
    // Calls through a function pointer read from memory with A0=5 and A1=24. The result is
    // sign-extended from 16 bits and used as the index of the node chain.
    Dispatcher.Call(c, m, c.V0);
    c.V0 = c.V0 << 16;
    c.V0 = (uint)(((int)(c.V0)) >> 16);
    c.V1 = 4294967295u;
    // A result of -1 means no chain was obtained, so the entity is destroyed instead of being set
    // up.
    if (c.V0 == c.V1) {
        a.WriteU32(c.S3 + 100u, c.V0);
        goto L_80121900;
    }
    a.WriteU32(c.S3 + 100u, c.V0);
    c.V1 = a.ReadU32(c.S3 + 100u);
    c.V0 = 8388608u;
    a.WriteU32(c.S3 + 52u, c.V0);
    // These shifts multiply the index by 52: 3v, then 12v, then 13v, then 52v. For example, index
    // 2 gives 104 bytes past the base of the node array.
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936u;
    c.V1 = c.V1 + 28652u;
    c.S1 = c.V0 + c.V1;
    if (c.S1 == 0u) goto L_801214EC;
    // Walks the chain through the pointer at node+0 until it is null, giving each node random
    // colors. Each byte is written to all four vertices at a stride of 12.
    L_801214A4:
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.RA = 2149374356u;
    SoTN_main.rand(c,m);
    // The first byte becomes 48–63 (rand&15 with bit 48 set), the second 128–255 (rand low byte
    // with bit 128 set), and the third 48–79 (rand&31 plus 48).
    c.V0 = c.V0 & 15u;
    c.V0 = c.V0 | 48u;
    a.WriteU8(c.S1 + 40u, (byte)(c.V0));
    a.WriteU8(c.S1 + 28u, (byte)(c.V0));
    a.WriteU8(c.S1 + 16u, (byte)(c.V0));
    a.WriteU8(c.S1 + 4u, (byte)(c.V0));
    c.RA = 2149374384u;
    SoTN_main.rand(c,m);
    c.V0 = c.V0 | 128u;
    a.WriteU8(c.S1 + 42u, (byte)(c.V0));
    a.WriteU8(c.S1 + 30u, (byte)(c.V0));
    a.WriteU8(c.S1 + 18u, (byte)(c.V0));
    a.WriteU8(c.S1 + 6u, (byte)(c.V0));
    c.RA = 2149374408u;
    SoTN_main.rand(c,m);
    c.V0 = c.V0 & 31u;
    c.V0 = c.V0 + 48u;
    a.WriteU8(c.S1 + 41u, (byte)(c.V0));
    a.WriteU8(c.S1 + 29u, (byte)(c.V0));
    a.WriteU8(c.S1 + 17u, (byte)(c.V0));
    a.WriteU8(c.S1 + 5u, (byte)(c.V0));
    c.RA = 2149374436u;
    SoTN_main.rand(c,m);
    c.V0 = c.V0 & 1u;
    // A random bit picks 53 or 21 for the node's halfword at +50. The +7 byte is set to 3, and +38
    // takes a fixed-memory halfword plus 2.
    if (c.V0 == 0u) goto L_801214CC;
    c.V0 = 53u;
    goto L_801214D0;
    L_801214CC:
    c.V0 = 21u;
    L_801214D0:
    a.WriteU16(c.S1 + 50u, (ushort)(c.V0));
    c.V0 = 3u;
    a.WriteU8(c.S1 + 7u, (byte)(c.V0));
    c.V0 = 2147942400u;
    c.V0 = a.ReadU16(c.V0 + 25340u);
    c.V0 = c.V0 + 2u;
    a.WriteU16(c.S1 + 38u, (ushort)(c.V0));
    c.S1 = a.ReadU32(c.S1 + 0u);
    if (c.S1 != 0u) goto L_801214A4;
    L_801214EC:
    c.A0 = 2147942400u;
    c.A0 = c.A0 + 25316u;
    c.V0 = a.ReadU32(c.A0 + 0u);
    // A nonzero word at fixed offset 25316 sets entity+126, which enables the later checks in
    // state 1. The same word also chooses the rotation value below.
    if (c.V0 == 0u) goto L_80121510;
    c.V0 = 1u;
    a.WriteU16(c.S3 + 126u, (ushort)(c.V0));
    goto L_80121514;
    L_80121510:
    c.V0 = 1u;
    L_80121514:
    c.V1 = 2147942400u;
    c.V1 = a.ReadU16(c.V1 + 25348u);
    c.V0 = 17u;
    // When the halfword at 25348 is 17, the code arms a 20-frame timer at entity+130, sets
    // entity+128 and clears entity+126, so state 1 fires on the timer instead.
    if (c.V1 != c.V0) goto L_80121534;
    c.V0 = 1u;
    a.WriteU16(c.S3 + 128u, (ushort)(c.V0));
    c.V0 = 20u;
    a.WriteU16(c.S3 + 130u, (ushort)(c.V0));
    a.WriteU16(c.S3 + 126u, (ushort)(0));
    goto L_80121538;
    L_80121534:
    c.V0 = 1u;
    L_80121538:
    c.V0 = a.ReadU32(c.A0 + 0u);
    if (c.V0 == 0u) goto L_801215A8;
    c.V0 = 2147942400u;
    c.V0 = a.ReadU16(c.V0 + 25324u);
    // Chooses the rotation stored at entity+30. With the word at 25316 set, it is 256, or -256
    // when the halfword at 25324 is zero. Otherwise it is 128 when the word at 25312 is positive,
    // else 3968. Each first load of 256 or 128 is overwritten.
    if (c.V0 != 0u) goto L_80121598;
    c.V0 = 256u;
    c.V0 = 4294967040u;
    goto L_801216D4;
    L_80121598:
    c.V0 = 256u;
    goto L_801216D4;
    L_801215A8:
    c.V0 = 2147942400u;
    c.V0 = a.ReadU32(c.V0 + 25312u);
    c.V0 = (uint)((((int)(c.V0)) > 0) ? 1 : 0);
    if (c.V0 != 0u) goto L_801215C4;
    c.V0 = 128u;
    c.V0 = 3968u;
    goto L_801216D4;
    L_801215C4:
    c.V0 = 128u;
    L_801216D4:
    a.WriteU16(c.S3 + 30u, (ushort)(c.V0));
    goto L_80121678;
    L_80121388:
    c.V0 = (uint)(((short)a.ReadU16(c.S3 + 128u)));
    if (c.V0 == 0u) goto L_801215E8;
    c.V0 = a.ReadU16(c.S3 + 130u);
    c.V0 = c.V0 - 1u;
    a.WriteU16(c.S3 + 130u, (ushort)(c.V0));
    c.V0 = c.V0 << 16;
    if (c.V0 != 0u) goto L_801215E8;
    c.A3 = 1u;
    a.WriteU32(c.SP + 24u, c.A3);
    L_801215E8:
    c.V0 = (uint)(((short)a.ReadU16(c.S3 + 126u)));
    if (c.V0 == 0u) goto L_80121634;
    c.V0 = 2149384192u;
    c.V0 = a.ReadU32(c.V0 + 17216u);
    // With entity+126 set, either bit 4 or bit 8 of the word at 17216 sets the trigger, as does
    // the word at 25348 equalling 327691 (327680 | 11).
    c.V0 = c.V0 & 12u;
    if (c.V0 != 0u) goto L_80121610;
    c.V1 = 327680u;
    goto L_80121618;
    L_80121610:
    c.V1 = 327680u;
    c.A3 = 1u;
    a.WriteU32(c.SP + 24u, c.A3);
    L_80121618:
    c.V0 = 2147942400u;
    c.V0 = a.ReadU32(c.V0 + 25348u);
    c.V1 = c.V1 | 11u;
    if (c.V0 != c.V1) goto L_80121634;
    c.A3 = 1u;
    a.WriteU32(c.SP + 24u, c.A3);
    L_80121634:
    c.A3 = a.ReadU32(c.SP + 24u);
    // When triggered, the code loads the countdown at entity+124 with 64 and calls a function
    // pointer with A0=1693. It then advances the state to 2, so the entity lasts 64 more calls.
    if (c.A3 == 0u) {
        c.V0 = 64u;
        goto L_80121690;
    }
    c.V0 = 64u;
    a.WriteU16(c.S3 + 124u, (ushort)(c.V0));
    c.V0 = 2147745792u;
    c.V0 = a.ReadU32(c.V0 - 14372u);
    c.A0 = 1693u;
    c.RA = 2149374804u;
    Dispatcher.Call(c, m, c.V0);
    L_80121678:
    c.V0 = a.ReadU16(c.S3 + 44u);
    c.V0 = c.V0 + 1u;
    a.WriteU16(c.S3 + 44u, (ushort)(c.V0));
    goto L_80121690;
    L_80121410:
    c.V0 = a.ReadU16(c.S3 + 124u);
    c.V0 = c.V0 - 1u;
    a.WriteU16(c.S3 + 124u, (ushort)(c.V0));
    c.V0 = c.V0 << 16;
    if (c.V0 != 0u) goto L_80121694;
    L_80121900:
    c.A0 = c.S3;
    c.RA = 2149374860u;
    // After destruction, the method goes straight to the epilogue without touching the nodes.
    DestroyEntity_rbo5(c,m);
    goto L_80121A74;
    L_80121690:
    c.S4 = 524288u;
    L_80121694:
    c.A3 = 2149056512u;
    c.A3 = c.A3 + 7812u;
    c.A3 = c.A3 + 8u;
    c.FP = 2149056512u;
    c.FP = c.FP + 7812u;
    c.S7 = 0u;
    a.WriteU32(c.SP + 16u, 0u);
    a.WriteU32(c.SP + 32u, c.A3);
    c.S6 = a.ReadU16(c.S3 + 2u);
    c.V0 = a.ReadU32(c.S3 + 100u);
    c.S5 = a.ReadU16(c.S3 + 6u);
    c.V1 = c.V0 << 1;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 2;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 2;
    c.V0 = 2148007936u;
    c.V0 = c.V0 + 28652u;
    // The chain is found again from the index stored at entity+100 with the same ×52 step, because
    // S1 is not kept between calls.
    c.S1 = c.V1 + c.V0;
    // Runs exactly 24 passes, following node+0 each time. The loop has no null check, so the chain
    // must have at least 24 nodes.
    L_801216E8:
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.V0 = a.ReadU8(c.S1 + 12u);
    c.S0 = a.ReadU32(c.FP + 0u);
    c.V0 = (uint)((((int)(c.V0)) < 2) ? 1 : 0);
    // Nodes whose stage byte at +12 is below 2 are re-placed around the entity. Stage-2 nodes keep
    // their positions and only drift.
    if (c.V0 == 0u) goto L_801217F0;
    c.V0 = (uint)(((short)a.ReadU16(c.S0 + 0u)));
    // Each (x, y) offset is turned into radius and angle. The radius is the 12-bit fixed-point
    // square root of (x²+y²)<<12, and the angle comes from ratan2(y, x).
    long product1 = ((long)(int)c.V0) * ((long)(int)c.V0);
    c.LO = (uint)(product1);
    c.HI = (uint)(product1 >> 32);
    c.A0 = c.LO;
    c.V0 = (uint)(((short)a.ReadU16(c.S0 + 2u)));
    long product2 = ((long)(int)c.V0) * ((long)(int)c.V0);
    c.LO = (uint)(product2);
    c.HI = (uint)(product2 >> 32);
    c.V0 = c.LO;
    c.A0 = c.A0 + c.V0;
    c.A0 = c.A0 << 12;
    c.RA = 2149375012;
    SoTN_main.SquareRoot12(c,m);
    c.A0 = (uint)(((short)a.ReadU16(c.S0 + 2u)));
    c.A1 = (uint)(((short)a.ReadU16(c.S0 + 0u)));
    c.S2 = c.V0;
    c.RA = 2149375028;
    SoTN_main.ratan2(c,m);
    // The entity rotation at +30 is added, and the sum is sign-extended from 16 bits so the angle
    // wraps the same way as a halfword.
    c.S0 = a.ReadU16(c.S3 + 30u);
    c.S0 = c.S0 + c.V0;
    c.S0 = c.S0 << 16;
    c.S0 = (uint)(((int)(c.S0)) >> 16);
    c.A0 = c.S0;
    c.RA = 2149375056;
    SoTN_main.rcos(c,m);
    // The position is cos (or sin) >>4 times the radius, rounded with S4 and shifted right by 20,
    // then added to the centre. For example, cos 4096 >>4 = 256, times radius 40960 gives
    // 10485760, plus 524288, >>20 gives 10.
    c.V0 = (uint)(((int)(c.V0)) >> 4);
    long product3 = ((long)(int)c.V0) * ((long)(int)c.S2);
    c.LO = (uint)(product3);
    c.HI = (uint)(product3 >> 32);
    c.A0 = c.S0;
    c.S0 = c.LO;
    c.S0 = c.S0 + c.S4;
    c.S0 = (uint)(((int)(c.S0)) >> 20);
    c.RA = 2149375084;
    SoTN_main.rsin(c,m);
    c.V0 = (uint)(((int)(c.V0)) >> 4);
    long product4 = ((long)(int)c.V0) * ((long)(int)c.S2);
    c.LO = (uint)(product4);
    c.HI = (uint)(product4 >> 32);
    c.S0 = c.S6 + c.S0;
    c.A3 = 2149056512u;
    c.A3 = c.A3 + 7812u;
    a.WriteU16(c.S1 + 8u, (ushort)(c.S0));
    c.V0 = c.LO;
    c.V0 = c.V0 + c.S4;
    c.V0 = (uint)(((int)(c.V0)) >> 20);
    c.V0 = c.S5 + c.V0;
    a.WriteU16(c.S1 + 10u, (ushort)(c.V0));
    c.V0 = c.A3 + c.S7;
    c.S0 = a.ReadU32(c.V0 + 4u);
    c.V0 = (uint)(((short)a.ReadU16(c.S0 + 0u)));
    long product5 = ((long)(int)c.V0) * ((long)(int)c.V0);
    c.LO = (uint)(product5);
    c.HI = (uint)(product5 >> 32);
    c.A0 = c.LO;
    c.V0 = (uint)(((short)a.ReadU16(c.S0 + 2u)));
    long product6 = ((long)(int)c.V0) * ((long)(int)c.V0);
    c.LO = (uint)(product6);
    c.HI = (uint)(product6 >> 32);
    c.V0 = c.LO;
    c.A0 = c.A0 + c.V0;
    c.A0 = c.A0 << 12;
    c.RA = 2149375184;
    SoTN_main.SquareRoot12(c,m);
    c.A0 = (uint)(((short)a.ReadU16(c.S0 + 2u)));
    c.A1 = (uint)(((short)a.ReadU16(c.S0 + 0u)));
    c.S2 = c.V0;
    c.RA = 2149375200;
    SoTN_main.ratan2(c,m);
    c.S0 = a.ReadU16(c.S3 + 30u);
    c.S0 = c.S0 + c.V0;
    c.S0 = c.S0 << 16;
    c.S0 = (uint)(((int)(c.S0)) >> 16);
    c.A0 = c.S0;
    c.RA = 2149375228;
    SoTN_main.rcos(c,m);
    c.V0 = (uint)(((int)(c.V0)) >> 4);
    long product7 = ((long)(int)c.V0) * ((long)(int)c.S2);
    c.LO = (uint)(product7);
    c.HI = (uint)(product7 >> 32);
    c.A0 = c.S0;
    c.S0 = c.LO;
    c.S0 = c.S0 + c.S4;
    c.S0 = (uint)(((int)(c.S0)) >> 20);
    c.RA = 2149375256;
    SoTN_main.rsin(c,m);
    c.V0 = (uint)(((int)(c.V0)) >> 4);
    long product8 = ((long)(int)c.V0) * ((long)(int)c.S2);
    c.LO = (uint)(product8);
    c.HI = (uint)(product8 >> 32);
    c.S0 = c.S6 + c.S0;
    a.WriteU16(c.S1 + 20u, (ushort)(c.S0));
    c.V0 = c.LO;
    c.V0 = c.V0 + c.S4;
    c.V0 = (uint)(((int)(c.V0)) >> 20);
    c.V0 = c.S5 + c.V0;
    a.WriteU16(c.S1 + 22u, (ushort)(c.V0));
    c.A3 = a.ReadU32(c.SP + 32u);
    c.S0 = a.ReadU32(c.A3 + 0u);
    c.V0 = (uint)(((short)a.ReadU16(c.S0 + 0u)));
    long product9 = ((long)(int)c.V0) * ((long)(int)c.V0);
    c.LO = (uint)(product9);
    c.HI = (uint)(product9 >> 32);
    c.A0 = c.LO;
    c.V0 = (uint)(((short)a.ReadU16(c.S0 + 2u)));
    long product10 = ((long)(int)c.V0) * ((long)(int)c.V0);
    c.LO = (uint)(product10);
    c.HI = (uint)(product10 >> 32);
    c.V0 = c.LO;
    c.A0 = c.A0 + c.V0;
    c.A0 = c.A0 << 12;
    c.RA = 2149375352;
    SoTN_main.SquareRoot12(c,m);
    c.A0 = (uint)(((short)a.ReadU16(c.S0 + 2u)));
    c.A1 = (uint)(((short)a.ReadU16(c.S0 + 0u)));
    c.S2 = c.V0;
    c.RA = 2149375368;
    SoTN_main.ratan2(c,m);
    c.S0 = a.ReadU16(c.S3 + 30u);
    c.S0 = c.S0 + c.V0;
    c.S0 = c.S0 << 16;
    c.S0 = (uint)(((int)(c.S0)) >> 16);
    c.A0 = c.S0;
    c.RA = 2149375396;
    SoTN_main.rcos(c,m);
    c.V0 = (uint)(((int)(c.V0)) >> 4);
    long product11 = ((long)(int)c.V0) * ((long)(int)c.S2);
    c.LO = (uint)(product11);
    c.HI = (uint)(product11 >> 32);
    c.A0 = c.S0;
    c.S0 = c.LO;
    c.S0 = c.S0 + c.S4;
    c.S0 = (uint)(((int)(c.S0)) >> 20);
    c.RA = 2149375424;
    SoTN_main.rsin(c,m);
    c.V0 = (uint)(((int)(c.V0)) >> 4);
    long product12 = ((long)(int)c.V0) * ((long)(int)c.S2);
    c.LO = (uint)(product12);
    c.HI = (uint)(product12 >> 32);
    c.S0 = c.S6 + c.S0;
    // The third pointer sets both the +32/+34 and the +44/+46 vertices, so the primitive's last
    // two corners share one point.
    a.WriteU16(c.S1 + 44u, (ushort)(c.S0));
    a.WriteU16(c.S1 + 32u, (ushort)(c.S0));
    c.V0 = c.LO;
    c.V0 = c.V0 + c.S4;
    c.V0 = (uint)(((int)(c.V0)) >> 20);
    c.V0 = c.S5 + c.V0;
    a.WriteU16(c.S1 + 46u, (ushort)(c.V0));
    a.WriteU16(c.S1 + 34u, (ushort)(c.V0));
    L_801217F0:
    c.V0 = a.ReadU8(c.S1 + 12u);
    if (c.V0 != 0u) goto L_801218A4;
    c.A3 = a.ReadU32(c.SP + 24u);
    if (c.A3 == 0u) goto L_801218A4;
    c.V0 = a.ReadU8(c.S1 + 12u);
    c.V0 = c.V0 + 1u;
    a.WriteU8(c.S1 + 12u, (byte)(c.V0));
    c.RA = 2149375520;
    SoTN_main.rand(c,m);
    c.V0 = c.V0 & 15u;
    c.V0 = c.V0 + 1u;
    a.WriteU8(c.S1 + 13u, (byte)(c.V0));
    L_801218A4:
    c.V1 = a.ReadU8(c.S1 + 12u);
    c.V0 = 1u;
    if (c.V1 != c.V0) goto L_801218B0;
    c.V0 = 2u;
    c.V0 = a.ReadU8(c.S1 + 13u);
    c.V0 = c.V0 - 1u;
    a.WriteU8(c.S1 + 13u, (byte)(c.V0));
    c.V0 = c.V0 & 255u;
    // When the stage 1 delay runs out, the node moves to stage 2 with a 32-call counter at +13 and
    // a drift value of 240 at +36.
    if (c.V0 != 0u) {
        c.V0 = 32u;
    } else {
        c.V0 = 32u;
        c.V1 = a.ReadU8(c.S1 + 12u);
        a.WriteU8(c.S1 + 13u, (byte)(c.V0));
        c.V0 = 240u;
        a.WriteU8(c.S1 + 36u, (byte)(c.V0));
        c.V1 = c.V1 + 1u;
        a.WriteU8(c.S1 + 12u, (byte)(c.V1));
    }
    c.V1 = a.ReadU8(c.S1 + 12u);
    c.V0 = 2u;
    goto L_801218B4;
    L_801218B0:
    c.V0 = 2u;
    L_801218B4:
    if (c.V1 != c.V0) goto L_80121A2C;
    // The drift value grows by 4 per call unless it lies in 112–208. From 240 it wraps through 0
    // and stops at 112.
    c.V1 = a.ReadU8(c.S1 + 36u);
    c.V0 = c.V1 - 112u;
    c.V0 = (uint)((c.V0 < 97u) ? 1 : 0);
    if (c.V0 != 0) goto L_801218E0;
    c.V0 = c.V1 + 4u;
    a.WriteU8(c.S1 + 36u, (byte)(c.V0));
    goto L_801218E4;
    L_801218E0:
    c.V0 = c.V1 + 4u;
    L_801218E4:
    c.A0 = a.ReadU8(c.S1 + 36u);
    c.V0 = a.ReadU16(c.S1 + 10u);
    c.V1 = a.ReadU16(c.S1 + 34u);
    // Bits 4–7 of the drift value, read as a signed nibble, are added to every vertex Y. The value
    // 240 gives -1 (upward), and 0–112 give 0–7 (downward).
    c.A0 = c.A0 << 24;
    c.A0 = (uint)(((int)(c.A0)) >> 28);
    c.V0 = c.A0 + c.V0;
    a.WriteU16(c.S1 + 10u, (ushort)(c.V0));
    c.V0 = a.ReadU16(c.S1 + 22u);
    c.V1 = c.A0 + c.V1;
    a.WriteU16(c.S1 + 34u, (ushort)(c.V1));
    c.V1 = a.ReadU16(c.S1 + 46u);
    c.V0 = c.A0 + c.V0;
    a.WriteU16(c.S1 + 22u, (ushort)(c.V0));
    c.V0 = a.ReadU8(c.S1 + 40u);
    c.A0 = c.A0 + c.V1;
    c.V0 = (uint)((((int)(c.V0)) < 4) ? 1 : 0);
    if (c.V0 != 0u) goto L_80121968;
    a.WriteU16(c.S1 + 46u, (ushort)(c.A0));
    goto L_8012197C;
    L_80121968:
    a.WriteU16(c.S1 + 46u, (ushort)(c.A0));
    c.V0 = a.ReadU8(c.S1 + 40u);
    c.V0 = c.V0 + 252u;
    a.WriteU8(c.S1 + 40u, (byte)(c.V0));
    L_8012197C:
    c.V0 = a.ReadU8(c.S1 + 41u);
    c.V0 = (uint)((((int)(c.V0)) < 4) ? 1 : 0);
    if (c.V0 == 0u) goto L_8012199C;
    c.V0 = a.ReadU8(c.S1 + 41u);
    c.V0 = c.V0 + 252u;
    a.WriteU8(c.S1 + 41u, (byte)(c.V0));
    L_8012199C:
    c.V0 = a.ReadU8(c.S1 + 42u);
    c.V0 = (uint)((((int)(c.V0)) < 4) ? 1 : 0);
    if (c.V0 == 0u) goto L_801219BC;
    c.V0 = a.ReadU8(c.S1 + 42u);
    c.V0 = c.V0 + 252u;
    a.WriteU8(c.S1 + 42u, (byte)(c.V0));
    L_801219BC:
    c.V0 = a.ReadU8(c.S1 + 40u);
    c.A0 = a.ReadU8(c.S1 + 42u);
    c.A1 = a.ReadU8(c.S1 + 41u);
    c.V1 = a.ReadU8(c.S1 + 13u);
    c.A2 = a.ReadU16(c.S1 + 50u);
    // The stage 2 counter at +13 is decremented, bit 2 of the +50 flags is cleared, and the color
    // bytes are copied to the first three vertices.
    c.V1 = c.V1 - 1u;
    c.A2 = c.A2 & 65533u;
    a.WriteU8(c.S1 + 13u, (byte)(c.V1));
    c.V1 = c.V1 & 255u;
    a.WriteU8(c.S1 + 28u, (byte)(c.V0));
    a.WriteU8(c.S1 + 16u, (byte)(c.V0));
    a.WriteU8(c.S1 + 4u, (byte)(c.V0));
    a.WriteU8(c.S1 + 30u, (byte)(c.A0));
    a.WriteU8(c.S1 + 18u, (byte)(c.A0));
    a.WriteU8(c.S1 + 6u, (byte)(c.A0));
    a.WriteU8(c.S1 + 29u, (byte)(c.A1));
    a.WriteU8(c.S1 + 17u, (byte)(c.A1));
    a.WriteU8(c.S1 + 5u, (byte)(c.A1));
    a.WriteU16(c.S1 + 50u, (ushort)(c.A2));
    // Bit 8 is set in the +50 flags on the call where the counter reaches zero, which is 32 calls
    // after stage 2 began.
    if (c.V1 != 0u) goto L_80121A2C;
    c.V0 = a.ReadU16(c.S1 + 50u);
    c.V0 = c.V0 | 8u;
    a.WriteU16(c.S1 + 50u, (ushort)(c.V0));
    L_80121A2C:
    c.FP = c.FP + 12u;
    c.A3 = a.ReadU32(c.SP + 32u);
    c.S1 = a.ReadU32(c.S1 + 0u);
    c.A3 = c.A3 + 12u;
    a.WriteU32(c.SP + 32u, c.A3);
    c.A3 = a.ReadU32(c.SP + 16u);
    c.S7 = c.S7 + 12u;
    c.A3 = c.A3 + 1u;
    c.V0 = (uint)((((int)(c.A3)) < 24) ? 1 : 0);
    if (c.V0 == 0u) goto L_80121A6C;
    a.WriteU32(c.SP + 16u, c.A3);
    goto L_801216E8;
    L_80121A6C:
    a.WriteU32(c.SP + 16u, c.A3);
    L_80121A74:
    c.RA = a.ReadU32(c.SP + 76u);
    c.FP = a.ReadU32(c.SP + 72u);
    c.S7 = a.ReadU32(c.SP + 68u);
    c.S6 = a.ReadU32(c.SP + 64u);
    c.S5 = a.ReadU32(c.SP + 60u);
    c.S4 = a.ReadU32(c.SP + 56u);
    c.S3 = a.ReadU32(c.SP + 52u);
    c.S2 = a.ReadU32(c.SP + 48u);
    c.S1 = a.ReadU32(c.SP + 44u);
    c.S0 = a.ReadU32(c.SP + 40u);
    c.SP = c.SP + 80u;
    return;
    }
    /// <summary>
    /// Adds A0 to the first word and A1 to the second word of each of 16 consecutive 20-byte
    /// records at a fixed address. For example, with A0=3 and A1=-2, every record moves 3 in X and
    /// 2 back in Y.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void  func_80121F14_rbo5(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)(object)m;
    c.A2 = 2149384192u;
    c.A2 = c.A2 + 13176u;
    c.A3 = 0u;
    c.V1 = c.A2 + 4u;
    L_80121F30:
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.V0 = a.ReadU32(c.A2 + 0u);
    c.A3 = c.A3 + 1u;
    // A2 points at each record's first word and V1 at its second. Both step by 20, so the two
    // pointers stay 4 bytes apart.
    c.V0 = c.A0 + c.V0;
    a.WriteU32(c.A2 + 0u, c.V0);
    c.V0 = a.ReadU32(c.V1 + 0u);
    c.A2 = c.A2 + 20u;
    c.V0 = c.A1 + c.V0;
    a.WriteU32(c.V1 + 0u, c.V0);
    // A3 counts the records, and the loop stops after the 16th. V1 is advanced once more on exit,
    // so it ends just past the last record.
    c.V0 = (uint)((((int)(c.A3)) < 16) ? 1 : 0);
    if (c.V0 == 0u) goto L_80121F64;
    c.V1 = c.V1 + 20u;
    goto L_80121F30;
    L_80121F64:
    c.V1 = c.V1 + 20u;
    return;
    }
}
