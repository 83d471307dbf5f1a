namespace Recompiled;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

public static partial class SoTN_wrp
{
    /// <summary>
    /// Per-frame update of the warp entity. A0 is the entity pointer and is kept in S3 across
    /// calls. The halfword at +0x2C is the step. Values below 7 go through the jump table at
    /// 0x80186E70. Other values print the selected destination. Every labelled path except the -1
    /// failure in L0 ends with the colour pulse at L11.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWarpRoom_Impl(CpuContext c, IMemory m)
    {
        // Builds the 56-byte frame. S0–S7, FP and RA are stored at 16..52 and reloaded at L12.
        var mem = (PSMemory)m;
        c.SP = c.SP - 56; // ADDIU SP, SP, -0x38
        mem.WriteU32(c.SP + 28, c.S3); // SW S3, 0x1C(SP)
        c.S3 = c.A0; // OR S3, A0, R0
        mem.WriteU32(c.SP + 52, c.RA); // SW RA, 0x34(SP)
        mem.WriteU32(c.SP + 48, c.FP); // SW FP, 0x30(SP)
        mem.WriteU32(c.SP + 44, c.S7); // SW S7, 0x2C(SP)
        mem.WriteU32(c.SP + 40, c.S6); // SW S6, 0x28(SP)
        mem.WriteU32(c.SP + 36, c.S5); // SW S5, 0x24(SP)
        mem.WriteU32(c.SP + 32, c.S4); // SW S4, 0x20(SP)
        mem.WriteU32(c.SP + 24, c.S2); // SW S2, 0x18(SP)
        mem.WriteU32(c.SP + 20, c.S1); // SW S1, 0x14(SP)
        mem.WriteU32(c.SP + 16, c.S0); // SW S0, 0x10(SP)
        // The format at 0x80186E30 gets the current step in A1 on every call.
        c.A1 = mem.ReadU16(c.S3 + 44); // LHU A1, 0x2C(S3)
        c.A0 = 0x80180000; // LUI A0, 0x8018
        c.A0 = c.A0 + 0x6E30; // ADDIU A0, A0, 0x6E30
        c.RA = 0x801873E4; // JAL FntPrint
        SoTN_main.FntPrint(c, m);
        c.V1 = mem.ReadU16(c.S3 + 44); // LHU V1, 0x2C(S3)
        // This is an unsigned compare. Steps 0..6 use the jump table. Every other value, including
        // the 128 that L5 stores, takes the print path after the switch.
        c.V0 = (uint)(c.V1 < 7 ? 1 : 0); // SLTIU V0, V1, 0x7
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2; // SLL V0, V1, 2
        }
        else // branch_likely delay slot:
        {
            c.V0 = c.V1 << 2; // SLL V0, V1, 2
            c.At = 0x80180000; // LUI AT, 0x8018
            c.At = c.At + c.V0; // ADDU AT, AT, V0
            // Each table word is a handler address. The switch maps the known addresses to labels,
            // and any other address is called through the dispatcher.
            c.V0 = mem.ReadU32(c.At + 0x6E70); // LW V0, 0x6E70(AT)
            switch (c.V0)
            {
                case 0x80187410: goto L0;
                case 0x801877BC: goto L1;
                case 0x80187830: goto L2;
                case 0x801878C4: goto L4;
                case 0x80187964: goto L5;
                case 0x80187A64: goto L7;
                case 0x80187AFC: goto L8;
            }
            Dispatcher.Call(c, m, c.V0); // JALR V0
            return;
            L0:
            c.A0 = 0x80180000; // LUI A0, 0x8018
            c.A0 = c.A0 + 0x470; // ADDIU A0, A0, 0x470
            c.RA = 0x80187420; // JAL InitializeEntity
            InitializeEntity_wrp(c, m);
            c.A0 = 0x4; // ADDIU A0, R0, 0x4
            c.V0 = 0x80040000; // LUI V0, 0x8004
            c.V0 = mem.ReadU32(c.V0 - 0x3848); // LW V0, -0x3848(V0)
            c.A1 = 0x18; // ADDIU A1, R0, 0x18
            c.RA = 0x80187438; // JALR V0
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16; // SLL V0, V0, 16
            c.A0 = (uint)((int)c.V0 >> 16); // SRA A0, V0, 16
            c.V0 = uint.MaxValue; // ADDIU V0, R0, -0x1
            // The result was sign-extended from 16 bits above, so a returned 0xFFFF counts as -1
            // here.
            if (c.A0 != c.V0) // BNE A0, V0
            {
                c.V0 = c.A0 << 1; // SLL V0, A0, 1
            }
            else // branch_likely delay slot:
            {
                c.V0 = c.A0 << 1; // SLL V0, A0, 1
                // On -1 the step is written back to 0 and control jumps straight to the register
                // restore, skipping the pulse. The next call enters the jump table at step 0
                // again.
                mem.WriteU16(c.S3 + 44, (ushort)0); // SH R0, 0x2C(S3)
                goto L12;
            }
            // S2 = 0x80086FEC + index*52, built as index*3, *4, +index, *4. Example: index 5 gives
            // an offset of 260, so S2 = 0x800870F0.
            c.V0 = c.V0 + c.A0; // ADDU V0, V0, A0
            c.V0 = c.V0 << 2; // SLL V0, V0, 2
            c.V0 = c.V0 + c.A0; // ADDU V0, V0, A0
            c.V0 = c.V0 << 2; // SLL V0, V0, 2
            c.V1 = 0x80080000; // LUI V1, 0x8008
            c.V1 = c.V1 + 0x6FEC; // ADDIU V1, V1, 0x6FEC
            c.S2 = c.V0 + c.V1; // ADDU S2, V0, V1
            c.S0 = 0; // OR S0, R0, R0
            // FP holds -32 as the base for the second colour byte of each rim point.
            c.FP = 4294967264; // ADDIU FP, R0, -0x20
            c.S5 = (uint)(short)mem.ReadU16(c.S3 + 6); // LH S5, 0x6(S3)
            c.S4 = (uint)(short)mem.ReadU16(c.S3 + 2); // LH S4, 0x2(S3)
            c.V0 = mem.ReadU32(c.S3 + 52); // LW V0, 0x34(S3)
            c.V1 = 0x800000; // LUI V1, 0x80
            // Entity +0x64 keeps the returned index and +0x7C keeps the first of the chained
            // primitives. The pulse loop reads +0x7C on every call.
            mem.WriteU32(c.S3 + 100, c.A0); // SW A0, 0x64(S3)
            mem.WriteU32(c.S3 + 124, c.S2); // SW S2, 0x7C(S3)
            c.S7 = c.S4; // OR S7, S4, R0
            c.S6 = c.S5; // OR S6, S5, R0
            c.V0 = c.V0 | c.V1; // OR V0, V0, V1
            mem.WriteU32(c.S3 + 52, c.V0); // SW V0, 0x34(S3)
            // S1 is the angle for segment S0, at 256 units per segment over 16 segments.
            c.S1 = c.S0 << 8; // SLL S1, S0, 8
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S1; // OR A0, S1, R0
                c.RA = 0x801874AC; // JAL rcos
                SoTN_main.rcos(c, m);
                c.A0 = c.S1; // OR A0, S1, R0
                // cos*4>>8 is cos/64 rounded down, so a cosine of 4096 puts this point 64 units
                // from the halfword at +2. The sine term is subtracted from +6 in the same way.
                c.V0 = c.V0 << 2; // SLL V0, V0, 2
                c.V0 = (uint)((int)c.V0 >> 8); // SRA V0, V0, 8
                c.V0 = c.S4 + c.V0; // ADDU V0, S4, V0
                mem.WriteU16(c.S2 + 8, (ushort)c.V0); // SH V0, 0x8(S2)
                c.RA = 0x801874C4; // JAL rsin
                SoTN_main.rsin(c, m);
                c.A0 = c.S1; // OR A0, S1, R0
                c.V0 = c.V0 << 2; // SLL V0, V0, 2
                c.V0 = (uint)((int)c.V0 >> 8); // SRA V0, V0, 8
                c.V0 = c.S5 - c.V0; // SUBU V0, S5, V0
                mem.WriteU16(c.S2 + 10, (ushort)c.V0); // SH V0, 0xA(S2)
                c.RA = 0x801874DC; // JAL rcos
                SoTN_main.rcos(c, m);
                c.A0 = c.S1; // OR A0, S1, R0
                // The byte is ((cos>>4)*30 >> 8) + 32. Example: a cosine of 4096 gives 256*30 =
                // 7680, then >>8 = 30, so the byte is 62. A cosine of -4096 gives 2.
                c.V0 = (uint)((int)c.V0 >> 4); // SRA V0, V0, 4
                c.V1 = c.V0 << 4; // SLL V1, V0, 4
                c.V1 = c.V1 - c.V0; // SUBU V1, V1, V0
                c.V1 = c.V1 << 1; // SLL V1, V1, 1
                c.V1 = (uint)((int)c.V1 >> 8); // SRA V1, V1, 8
                c.V1 = c.V1 + 32; // ADDIU V1, V1, 0x20
                mem.WriteU8(c.S2 + 12, (byte)c.V1); // SB V1, 0xC(S2)
                c.RA = 0x80187500; // JAL rsin
                SoTN_main.rsin(c, m);
                // S0 advances inside the body, so the second point pair uses the next segment's
                // angle. The loop test below sees the incremented count, which gives exactly 16
                // passes.
                c.S0 = c.S0 + 1; // ADDIU S0, S0, 0x1
                c.S1 = c.S0 << 8; // SLL S1, S0, 8
                c.A0 = c.S1; // OR A0, S1, R0
                c.V0 = (uint)((int)c.V0 >> 4); // SRA V0, V0, 4
                c.V1 = c.V0 << 4; // SLL V1, V0, 4
                c.V1 = c.V1 - c.V0; // SUBU V1, V1, V0
                c.V1 = c.V1 << 1; // SLL V1, V1, 1
                c.V1 = (uint)((int)c.V1 >> 8); // SRA V1, V1, 8
                // FP holds -32, so the stored byte is 224 minus the scaled sine term. A sine of 0
                // gives 224; a sine of 4096 gives 194.
                c.V1 = c.FP - c.V1; // SUBU V1, FP, V1
                mem.WriteU8(c.S2 + 13, (byte)c.V1); // SB V1, 0xD(S2)
                c.RA = 0x8018752C; // JAL rcos
                SoTN_main.rcos(c, m);
                c.A0 = c.S1; // OR A0, S1, R0
                c.V0 = c.V0 << 2; // SLL V0, V0, 2
                c.V0 = (uint)((int)c.V0 >> 8); // SRA V0, V0, 8
                c.V0 = c.S4 + c.V0; // ADDU V0, S4, V0
                mem.WriteU16(c.S2 + 20, (ushort)c.V0); // SH V0, 0x14(S2)
                c.RA = 0x80187544; // JAL rsin
                SoTN_main.rsin(c, m);
                c.A0 = c.S1; // OR A0, S1, R0
                c.V0 = c.V0 << 2; // SLL V0, V0, 2
                c.V0 = (uint)((int)c.V0 >> 8); // SRA V0, V0, 8
                c.V0 = c.S5 - c.V0; // SUBU V0, S5, V0
                mem.WriteU16(c.S2 + 22, (ushort)c.V0); // SH V0, 0x16(S2)
                c.RA = 0x8018755C; // JAL rcos
                SoTN_main.rcos(c, m);
                c.A0 = c.S1; // OR A0, S1, R0
                c.V0 = (uint)((int)c.V0 >> 4); // SRA V0, V0, 4
                c.V1 = c.V0 << 4; // SLL V1, V0, 4
                c.V1 = c.V1 - c.V0; // SUBU V1, V1, V0
                c.V1 = c.V1 << 1; // SLL V1, V1, 1
                c.V1 = (uint)((int)c.V1 >> 8); // SRA V1, V1, 8
                c.V1 = c.V1 + 32; // ADDIU V1, V1, 0x20
                mem.WriteU8(c.S2 + 24, (byte)c.V1); // SB V1, 0x18(S2)
                c.RA = 0x80187580; // JAL rsin
                SoTN_main.rsin(c, m);
                c.V0 = (uint)((int)c.V0 >> 4); // SRA V0, V0, 4
                c.V1 = c.V0 << 4; // SLL V1, V0, 4
                c.V1 = c.V1 - c.V0; // SUBU V1, V1, V0
                c.V1 = c.V1 << 1; // SLL V1, V1, 1
                c.V1 = (uint)((int)c.V1 >> 8); // SRA V1, V1, 8
                c.V1 = c.FP - c.V1; // SUBU V1, FP, V1
                c.V0 = 32; // ADDIU V0, R0, 0x20
                // The two remaining points of every segment sit at the entity position copied into
                // S7/S6 before the loop. The 16 primitives therefore fan out from that position.
                mem.WriteU8(c.S2 + 48, (byte)c.V0); // SB V0, 0x30(S2)
                mem.WriteU8(c.S2 + 36, (byte)c.V0); // SB V0, 0x24(S2)
                c.V0 = 224; // ADDIU V0, R0, 0xE0
                mem.WriteU8(c.S2 + 49, (byte)c.V0); // SB V0, 0x31(S2)
                mem.WriteU8(c.S2 + 37, (byte)c.V0); // SB V0, 0x25(S2)
                c.V0 = 26; // ADDIU V0, R0, 0x1A
                mem.WriteU16(c.S2 + 26, (ushort)c.V0); // SH V0, 0x1A(S2)
                c.V0 = 351; // ADDIU V0, R0, 0x15F
                mem.WriteU16(c.S2 + 14, (ushort)c.V0); // SH V0, 0xE(S2)
                c.V0 = 0x40; // ADDIU V0, R0, 0x40
                mem.WriteU16(c.S2 + 38, (ushort)c.V0); // SH V0, 0x26(S2)
                c.V0 = 1030; // ADDIU V0, R0, 0x406
                mem.WriteU16(c.S2 + 50, (ushort)c.V0); // SH V0, 0x32(S2)
                c.V0 = (uint)((int)c.S0 < 16 ? 1 : 0); // SLTI V0, S0, 0x10
                mem.WriteU8(c.S2 + 25, (byte)c.V1); // SB V1, 0x19(S2)
                mem.WriteU16(c.S2 + 46, (ushort)c.S6); // SH S6, 0x2E(S2)
                mem.WriteU16(c.S2 + 34, (ushort)c.S6); // SH S6, 0x22(S2)
                mem.WriteU16(c.S2 + 44, (ushort)c.S7); // SH S7, 0x2C(S2)
                mem.WriteU16(c.S2 + 32, (ushort)c.S7); // SH S7, 0x20(S2)
                // Word +0 links to the next primitive. After the 16th pass S2 is the 17th
                // primitive, which is stored at entity +0x84 for the fade steps.
                c.S2 = mem.ReadU32(c.S2); // LW S2, 0x0(S2)
                if (c.V0 == 0)
                {
                    break; // BEQ V0, R0
                }
                c.S1 = c.S0 << 8; // SLL S1, S0, 8
            }
            c.S1 = c.S0 << 8; // SLL S1, S0, 8
            c.S0 = 0; // OR S0, R0, R0
            c.S4 = 0x80080000; // LUI S4, 0x8008
            c.S4 = c.S4 - 0x56A8; // ADDIU S4, S4, -0x56A8
            c.S5 = 204; // ADDIU S5, R0, 0xCC
            c.V0 = 1; // ADDIU V0, R0, 0x1
            mem.WriteU32(c.S3 + 132, c.S2); // SW S2, 0x84(S3)
            mem.WriteU8(c.S2 + 7, (byte)c.V0); // SB V0, 0x7(S2)
            c.V0 = 64; // ADDIU V0, R0, 0x40
            mem.WriteU8(c.S2 + 12, (byte)c.V0); // SB V0, 0xC(S2)
            c.V0 = 80; // ADDIU V0, R0, 0x50
            c.V1 = 96; // ADDIU V1, R0, 0x60
            mem.WriteU8(c.S2 + 13, (byte)c.V0); // SB V0, 0xD(S2)
            c.V0 = 112; // ADDIU V0, R0, 0x70
            mem.WriteU16(c.S2 + 10, (ushort)c.V0); // SH V0, 0xA(S2)
            c.V0 = 10; // ADDIU V0, R0, 0xA
            mem.WriteU16(c.S2 + 8, (ushort)c.V1); // SH V1, 0x8(S2)
            mem.WriteU8(c.S2 + 6, (byte)0); // SB R0, 0x6(S2)
            mem.WriteU8(c.S2 + 5, (byte)0); // SB R0, 0x5(S2)
            mem.WriteU8(c.S2 + 4, (byte)0); // SB R0, 0x4(S2)
            mem.WriteU16(c.S2 + 38, (ushort)c.V1); // SH V1, 0x26(S2)
            mem.WriteU16(c.S2 + 50, (ushort)c.V0); // SH V0, 0x32(S2)
            c.S2 = mem.ReadU32(c.S2); // LW S2, 0x0(S2)
            c.V0 = 3; // ADDIU V0, R0, 0x3
            mem.WriteU8(c.S2 + 7, (byte)c.V0); // SB V0, 0x7(S2)
            mem.WriteU8(c.S2 + 6, (byte)0); // SB R0, 0x6(S2)
            mem.WriteU8(c.S2 + 5, (byte)0); // SB R0, 0x5(S2)
            mem.WriteU8(c.S2 + 4, (byte)0); // SB R0, 0x4(S2)
            // The colour word at +4 is read after its bytes are set, then copied to +16, +28 and
            // +40. All four colour slots end up equal, byte +7 included.
            c.V1 = mem.ReadU32(c.S2 + 4); // LW V1, 0x4(S2)
            c.A0 = mem.ReadU32(c.S2 + 4); // LW A0, 0x4(S2)
            c.A1 = mem.ReadU32(c.S2 + 4); // LW A1, 0x4(S2)
            c.V0 = 256; // ADDIU V0, R0, 0x100
            // The corners are (0,16), (256,16), (0,240) and (256,240). This 18th primitive covers
            // the band that L4, L7 and L8 brighten and darken.
            mem.WriteU16(c.S2 + 44, (ushort)c.V0); // SH V0, 0x2C(S2)
            mem.WriteU16(c.S2 + 20, (ushort)c.V0); // SH V0, 0x14(S2)
            c.V0 = 16; // ADDIU V0, R0, 0x10
            mem.WriteU16(c.S2 + 22, (ushort)c.V0); // SH V0, 0x16(S2)
            mem.WriteU16(c.S2 + 10, (ushort)c.V0); // SH V0, 0xA(S2)
            c.V0 = 240; // ADDIU V0, R0, 0xF0
            mem.WriteU16(c.S2 + 46, (ushort)c.V0); // SH V0, 0x2E(S2)
            mem.WriteU16(c.S2 + 34, (ushort)c.V0); // SH V0, 0x22(S2)
            c.V0 = 496; // ADDIU V0, R0, 0x1F0
            mem.WriteU16(c.S2 + 38, (ushort)c.V0); // SH V0, 0x26(S2)
            c.V0 = 8; // ADDIU V0, R0, 0x8
            mem.WriteU16(c.S2 + 50, (ushort)c.V0); // SH V0, 0x32(S2)
            c.V0 = 256; // ADDIU V0, R0, 0x100
            mem.WriteU16(c.S2 + 32, (ushort)0); // SH R0, 0x20(S2)
            mem.WriteU16(c.S2 + 8, (ushort)0); // SH R0, 0x8(S2)
            mem.WriteU32(c.S2 + 16, c.V1); // SW V1, 0x10(S2)
            mem.WriteU32(c.S2 + 28, c.A0); // SW A0, 0x1C(S2)
            mem.WriteU32(c.S2 + 40, c.A1); // SW A1, 0x28(S2)
            c.At = 0x80190000; // LUI AT, 0x8019
            mem.WriteU32(c.At + 0x3AA4, c.V0); // SW V0, 0x3AA4(AT)
            c.A0 = c.S4; // OR A0, S4, R0
            while (true)
            {
                Interrupts.Poll(c, m);
                // A0 and A1 are set again before every call because the call may change the
                // argument registers.
                c.A1 = c.S4 + 18048; // ADDIU A1, S4, 0x4680
                c.RA = 0x801876CC; // JAL AllocEntity
                AllocEntity_wrp(c, m);
                c.S1 = c.V0; // OR S1, V0, R0
                // A null slot still counts towards the limit. The loop therefore makes 32 attempts
                // and may create fewer than 32 entities.
                if (c.S1 == 0) // BEQ S1, R0
                {
                    c.S0 = c.S0 + 1; // ADDIU S0, S0, 0x1
                }
                else // branch_likely delay slot:
                {
                    c.S0 = c.S0 + 1; // ADDIU S0, S0, 0x1
                    c.A0 = 0x17; // ADDIU A0, R0, 0x17
                    c.A1 = c.S1; // OR A1, S1, R0
                    c.RA = 0x801876E4; // JAL CreateEntityFromCurrentEntity
                    CreateEntityFromCurrentEntity_wrp(c, m);
                    c.V0 = 0x80070000; // LUI V0, 0x8007
                    c.V0 = mem.ReadU16(c.V0 + 0x3092); // LHU V0, 0x3092(V0)
                    c.V0 = c.S5 - c.V0; // SUBU V0, S5, V0
                    mem.WriteU16(c.S1 + 6, (ushort)c.V0); // SH V0, 0x6(S1)
                    c.RA = 0x801876FC; // JAL Random
                    Random_wrp(c, m);
                    // X becomes 64..191 (Random & 127, plus 64). Y is 204 minus the halfword at
                    // 0x80073092.
                    c.V0 = c.V0 & 127; // ANDI V0, V0, 0x7F
                    c.V0 = c.V0 + 64; // ADDIU V0, V0, 0x40
                    mem.WriteU16(c.S1 + 2, (ushort)c.V0); // SH V0, 0x2(S1)
                }
                c.V0 = (uint)((int)c.S0 < 32 ? 1 : 0); // SLTI V0, S0, 0x20
                if (c.V0 == 0)
                {
                    break;
                }
                c.A0 = c.S4; // OR A0, S4, R0
            }
            c.A0 = c.S4; // OR A0, S4, R0
            c.V0 = 1; // ADDIU V0, R0, 0x1
            mem.WriteU16(c.S3 + 60, (ushort)c.V0); // SH V0, 0x3C(S3)
            c.V0 = 2; // ADDIU V0, R0, 0x2
            mem.WriteU8(c.S3 + 70, (byte)c.V0); // SB V0, 0x46(S3)
            c.V0 = 16; // ADDIU V0, R0, 0x10
            c.V1 = mem.ReadU16(c.S3 + 18); // LHU V1, 0x12(S3)
            c.A0 = 0x80040000; // LUI A0, 0x8004
            c.A0 = c.A0 - 0x4144; // ADDIU A0, A0, -0x4144
            mem.WriteU8(c.S3 + 71, (byte)c.V0); // SB V0, 0x47(S3)
            c.At = 0x80180000; // LUI AT, 0x8018
            mem.WriteU32(c.At + 0x648, 0); // SW R0, 0x648(AT)
            c.V1 = c.V1 + 16; // ADDIU V1, V1, 0x10
            mem.WriteU16(c.S3 + 18, (ushort)c.V1); // SH V1, 0x12(S3)
            c.A1 = 0x80070000; // LUI A1, 0x8007
            // S4 is the sum of two signed halfwords, read before the byte at 0x8003BEBC is updated
            // and range-checked below.
            c.A1 = (uint)(short)mem.ReadU16(c.A1 + 0x33DA); // LH A1, 0x33DA(A1)
            c.V0 = 0x80070000; // LUI V0, 0x8007
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x308E); // LH V0, 0x308E(V0)
            c.V1 = mem.ReadU8(c.A0); // LBU V1, 0x0(A0)
            c.S4 = c.A1 + c.V0; // ADDU S4, A1, V0
            // Bit 0 is always set, plus bit (entity +0x30 & 31). The byte store keeps only bits
            // 0..7, so values of 8 and up add no bit.
            c.V1 = c.V1 | 1; // ORI V1, V1, 0x1
            mem.WriteU8(c.A0, (byte)c.V1); // SB V1, 0x0(A0)
            c.V0 = mem.ReadU16(c.S3 + 48); // LHU V0, 0x30(S3)
            c.A1 = 1; // ADDIU A1, R0, 0x1
            c.V0 = c.A1 << ((int)c.V0 & 31); // SLLV V0, A1, V0
            c.V1 = c.V1 | c.V0; // OR V1, V1, V0
            // This is an unsigned range test: S4 - 97 < 63 holds only for 97..159. Example: 96
            // wraps to 0xFFFFFFFF and fails; 159 gives 62 and passes.
            c.V0 = c.S4 - 97; // ADDIU V0, S4, -0x61
            c.V0 = (uint)(c.V0 < 63 ? 1 : 0); // SLTIU V0, V0, 0x3F

            // When the sum is outside 97..159, the step is left as it is and execution runs
            // straight on into the L1 checks in this same call. Only the in-range branch jumps to
            // the pulse.
            if (c.V0 == 0) // BEQ V0, R0
            {
                mem.WriteU8(c.A0, (byte)c.V1); // SB V1, 0x0(A0)
            }
            else // branch_likely delay slot:
            {
                // In range, the step becomes 5 and the flag at 0x80180648 gets 1 (A1 still holds
                // 1). The words at 0x80072EF4 and 0x8003C8B8 are cleared.
                mem.WriteU8(c.A0, (byte)c.V1); // SB V1, 0x0(A0)
                c.V0 = 16; // ADDIU V0, R0, 0x10
                c.At = 0x80070000; // LUI AT, 0x8007
                mem.WriteU32(c.At + 0x2EFC, c.V0); // SW V0, 0x2EFC(AT)
                c.V0 = 5; // ADDIU V0, R0, 0x5
                c.At = 0x80070000; // LUI AT, 0x8007
                mem.WriteU32(c.At + 0x2EF4, 0); // SW R0, 0x2EF4(AT)
                c.At = 0x80040000; // LUI AT, 0x8004
                mem.WriteU32(c.At - 0x3748, 0); // SW R0, -0x3748(AT)
                mem.WriteU16(c.S3 + 44, (ushort)c.V0); // SH V0, 0x2C(S3)
                c.At = 0x80180000; // LUI AT, 0x8018
                mem.WriteU32(c.At + 0x648, c.A1); // SW A1, 0x648(AT)
                goto L11;
            }
            L1:
            c.V0 = mem.ReadU8(c.S3 + 72); // LBU V0, 0x48(S3)
            if (c.V0 == 0) // BEQ V0, R0
            {
                goto L11;
            }
            c.V0 = 0x80090000; // LUI V0, 0x8009
            c.V0 = mem.ReadU16(c.V0 + 0x7490); // LHU V0, 0x7490(V0)
            c.V0 = c.V0 & 4096; // ANDI V0, V0, 0x1000
            if (c.V0 == 0) // BEQ V0, R0
            {
                c.V1 = 3318743040; // LUI V1, 0xC5D0
                goto L11;
            }
            c.V1 = 3318743040; // LUI V1, 0xC5D0
            c.V0 = 0x80070000; // LUI V0, 0x8007
            c.V0 = mem.ReadU32(c.V0 + 0x2F2C); // LW V0, 0x2F2C(V0)
            c.V1 = c.V1 | 16119; // ORI V1, V1, 0x3EF7
            c.V0 = c.V0 & c.V1; // AND V0, V0, V1
            if (c.V0 != 0) // BNE V0, R0
            {
                c.V0 = 128; // ADDIU V0, R0, 0x80
                goto L11;
            }
            c.V0 = 128; // ADDIU V0, R0, 0x80
            c.At = 0x80070000; // LUI AT, 0x8007
            mem.WriteU32(c.At + 0x2EF4, 0); // SW R0, 0x2EF4(AT)
            c.At = 0x80070000; // LUI AT, 0x8007
            mem.WriteU32(c.At + 0x2EFC, c.V0); // SW V0, 0x2EFC(AT)
            c.At = 0x80070000; // LUI AT, 0x8007
            mem.WriteU32(c.At + 0x33E0, 0); // SW R0, 0x33E0(AT)
            c.At = 0x80070000; // LUI AT, 0x8007
            mem.WriteU32(c.At + 0x33E4, 0); // SW R0, 0x33E4(AT)
            c.V0 = mem.ReadU16(c.S3 + 44); // LHU V0, 0x2C(S3)
            c.At = 0x80040000; // LUI AT, 0x8004
            mem.WriteU32(c.At - 0x3748, 0); // SW R0, -0x3748(AT)
            c.V0 = c.V0 + 1; // ADDIU V0, V0, 0x1
            goto L3; // BEQ R0, R0
            L2:
            c.V0 = 128; // ADDIU V0, R0, 0x80
            c.At = 0x80070000; // LUI AT, 0x8007
            mem.WriteU32(c.At + 0x2EFC, c.V0); // SW V0, 0x2EFC(AT)
            c.V0 = 92; // ADDIU V0, R0, 0x5C
            c.At = 0x80070000; // LUI AT, 0x8007
            mem.WriteU16(c.At + 0x33FC, (ushort)c.V0); // SH V0, 0x33FC(AT)
            c.V0 = 92; // ADDIU V0, R0, 0x5C
            c.At = 0x80070000; // LUI AT, 0x8007
            mem.WriteU32(c.At + 0x2EF4, 0); // SW R0, 0x2EF4(AT)
            c.At = 0x80090000; // LUI AT, 0x8009
            mem.WriteU32(c.At + 0x7408, c.V0); // SW V0, 0x7408(AT)
            c.S2 = mem.ReadU32(c.S3 + 132); // LW S2, 0x84(S3)
            c.At = 0x80040000; // LUI AT, 0x8004
            mem.WriteU32(c.At - 0x3748, 0); // SW R0, -0x3748(AT)
            // The 17th primitive brightens by 2 per call and wraps as a byte. From 0 it reads 96
            // after 48 calls and 98 after 49. 98 is the first value not below 97, so the step
            // advances then.
            c.V1 = mem.ReadU8(c.S2 + 4); // LBU V1, 0x4(S2)
            c.V1 = c.V1 + 2; // ADDIU V1, V1, 0x2
            mem.WriteU8(c.S2 + 4, (byte)c.V1); // SB V1, 0x4(S2)
            c.A0 = mem.ReadU8(c.S2 + 4); // LBU A0, 0x4(S2)
            c.V0 = 49; // ADDIU V0, R0, 0x31
            mem.WriteU16(c.S2 + 50, (ushort)c.V0); // SH V0, 0x32(S2)
            mem.WriteU8(c.S2 + 6, (byte)c.V1); // SB V1, 0x6(S2)
            c.A0 = (uint)(c.A0 < 97 ? 1 : 0); // SLTIU A0, A0, 0x61
            if (c.A0 != 0) // BNE A0, R0
            {
                mem.WriteU8(c.S2 + 5, (byte)c.V1); // SB V1, 0x5(S2)
                goto L11; // BEQ R0, R0
            }
            mem.WriteU8(c.S2 + 5, (byte)c.V1); // SB V1, 0x5(S2)
            c.V1 = 0x80040000; // LUI V1, 0x8004
            c.V1 = mem.ReadU32(c.V1 - 0x3824); // LW V1, -0x3824(V1)
            c.V0 = 1; // ADDIU V0, R0, 0x1
            c.At = 0x80180000; // LUI AT, 0x8018
            mem.WriteU32(c.At + 0x648, c.V0); // SW V0, 0x648(AT)
            // The flag at 0x80180648 is set to 1, and the function pointed to by the word at
            // 0x8003C7DC is called with 1590 before the step advances.
            c.A0 = 1590; // ADDIU A0, R0, 0x636
            c.RA = 0x801878B0; // JALR V1
            Dispatcher.Call(c, m, c.V1);
            c.V0 = mem.ReadU16(c.S3 + 44); // LHU V0, 0x2C(S3)
            c.V0 = c.V0 + 1; // ADDIU V0, V0, 0x1
            L3:
            mem.WriteU16(c.S3 + 44, (ushort)c.V0); // SH V0, 0x2C(S3)
            goto L11; // BEQ R0, R0
            L4:
            c.V0 = 128; // ADDIU V0, R0, 0x80
            c.At = 0x80070000; // LUI AT, 0x8007
            mem.WriteU32(c.At + 0x2EFC, c.V0); // SW V0, 0x2EFC(AT)
            c.V0 = 92; // ADDIU V0, R0, 0x5C
            c.At = 0x80070000; // LUI AT, 0x8007
            mem.WriteU16(c.At + 0x33FC, (ushort)c.V0); // SH V0, 0x33FC(AT)
            c.V0 = 92; // ADDIU V0, R0, 0x5C
            c.At = 0x80070000; // LUI AT, 0x8007
            mem.WriteU32(c.At + 0x2EF4, 0); // SW R0, 0x2EF4(AT)
            c.At = 0x80090000; // LUI AT, 0x8009
            mem.WriteU32(c.At + 0x7408, c.V0); // SW V0, 0x7408(AT)
            c.S2 = mem.ReadU32(c.S3 + 132); // LW S2, 0x84(S3)
            c.At = 0x80040000; // LUI AT, 0x8004
            mem.WriteU32(c.At - 0x3748, 0); // SW R0, -0x3748(AT)
            c.V0 = mem.ReadU8(c.S2 + 4); // LBU V0, 0x4(S2)
            c.V1 = 49; // ADDIU V1, R0, 0x31
            // The 17th primitive keeps rising by 2 until it reaches 240. From 98 that takes 71
            // calls.
            c.V0 = (uint)(c.V0 < 240 ? 1 : 0); // SLTIU V0, V0, 0xF0
            if (c.V0 == 0) // BEQ V0, R0
            {
                mem.WriteU16(c.S2 + 50, (ushort)c.V1); // SH V1, 0x32(S2)
            }
            else // branch_likely delay slot:
            {
                mem.WriteU16(c.S2 + 50, (ushort)c.V1); // SH V1, 0x32(S2)
                c.V0 = mem.ReadU8(c.S2 + 4); // LBU V0, 0x4(S2)
                c.V0 = c.V0 + 2; // ADDIU V0, V0, 0x2
                mem.WriteU8(c.S2 + 4, (byte)c.V0); // SB V0, 0x4(S2)
                mem.WriteU8(c.S2 + 6, (byte)c.V0); // SB V0, 0x6(S2)
                mem.WriteU8(c.S2 + 5, (byte)c.V0); // SB V0, 0x5(S2)
            }
            c.S2 = mem.ReadU32(c.S2); // LW S2, 0x0(S2)
            c.V0 = mem.ReadU8(c.S2 + 4); // LBU V0, 0x4(S2)
            // The full-screen primitive rises by 2 until it reaches 248, which takes 124 calls
            // from 0. The step advances only once it stops rising.
            c.V0 = (uint)(c.V0 < 248 ? 1 : 0); // SLTIU V0, V0, 0xF8
            if (c.V0 == 0) // BEQ V0, R0
            {
                mem.WriteU16(c.S2 + 50, (ushort)c.V1); // SH V1, 0x32(S2)
            }
            else // branch_likely delay slot:
            {
                mem.WriteU16(c.S2 + 50, (ushort)c.V1); // SH V1, 0x32(S2)
                c.V0 = mem.ReadU8(c.S2 + 4); // LBU V0, 0x4(S2)
                c.V0 = c.V0 + 2; // ADDIU V0, V0, 0x2
                goto L9; // BEQ R0, R0
            }
            c.V0 = mem.ReadU16(c.S3 + 44); // LHU V0, 0x2C(S3)
            c.V0 = c.V0 + 1; // ADDIU V0, V0, 0x1
            mem.WriteU16(c.S3 + 44, (ushort)c.V0); // SH V0, 0x2C(S3)
            goto L10; // BEQ R0, R0

            L5:
            c.S0 = 0; // OR S0, R0, R0
            c.V0 = mem.ReadU16(c.S3 + 48); // LHU V0, 0x30(S3)
            c.V1 = 0x80040000; // LUI V1, 0x8004
            c.V1 = c.V1 - 0x4144; // ADDIU V1, V1, -0x4144
            c.A1 = c.V0 + 1; // ADDIU A1, V0, 0x1
            // This searches the five bits of the byte at 0x8003BEBC, starting one past entity
            // +0x30 and wrapping from 5 back to 0. Example: +0x30 = 4 tests index 0 first. After
            // five misses, A1 is one past the last index tried and can be 5.
            while (true) // LBU V0, 0x0(V1)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.A1 < 5 ? 1 : 0); // SLTI V0, A1, 0x5
                if (c.V0 == 0)
                {
                    c.A1 = 0; // branch_likely delay slot: OR A1, R0, R0
                }
                c.V0 = mem.ReadU8(c.V1);
                c.V0 = c.V0 >> (int)(c.A1 & 31);
                c.V0 = c.V0 & 1; // ANDI V0, V0, 0x1
                if (c.V0 != 0) // BNE V0, R0
                {
                    c.S0 = c.S0 + 1; // ADDIU S0, S0, 0x1
                    goto L6;
                }
                c.S0 = c.S0 + 1; // ADDIU S0, S0, 0x1
                c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0); // SLTI V0, S0, 0x5
                if (c.V0 == 0) // BEQ V0, R0
                {
                    break;
                }
                c.A1 = c.A1 + 1; // ADDIU A1, A1, 0x1
            }
            c.A1 = c.A1 + 1; // ADDIU A1, A1, 0x1
            L6:
            c.V1 = c.A1 << 2; // SLL V1, A1, 2
            c.V0 = 0x80180000; // LUI V0, 0x8018
            c.V0 = c.V0 + 0x65C; // ADDIU V0, V0, 0x65C
            c.S0 = c.V1 + c.V0; // ADDU S0, V1, V0
            // The table at 0x8018065C holds 4-byte entries of two signed halfwords. S4 and S5 are
            // their differences from the words at 0x800730B0 and 0x800730B4.
            c.A3 = (uint)(short)mem.ReadU16(c.S0); // LH A3, 0x0(S0)
            c.V1 = 0x80070000; // LUI V1, 0x8007
            c.V1 = mem.ReadU32(c.V1 + 0x30B0); // LW V1, 0x30B0(V1)
            c.A2 = (uint)(short)mem.ReadU16(c.S0 + 2); // LH A2, 0x2(S0)
            c.V0 = 0x80070000; // LUI V0, 0x8007
            c.V0 = mem.ReadU32(c.V0 + 0x30B4); // LW V0, 0x30B4(V0)
            c.A0 = 0x80180000; // LUI A0, 0x8018
            c.A0 = c.A0 + 0x6E3C; // ADDIU A0, A0, 0x6E3C
            c.At = 0x80190000; // LUI AT, 0x8019
            mem.WriteU32(c.At + 0x3AA0, c.A1); // SW A1, 0x3AA0(AT)
            c.S4 = c.A3 - c.V1; // SUBU S4, A3, V1
            c.S5 = c.A2 - c.V0; // SUBU S5, A2, V0
            c.RA = 0x801879F0; // JAL FntPrint
            SoTN_main.FntPrint(c, m);
            c.A1 = (uint)(short)mem.ReadU16(c.S0); // LH A1, 0x0(S0)
            c.A2 = (uint)(short)mem.ReadU16(c.S0 + 2); // LH A2, 0x2(S0)
            c.A0 = 0x80180000; // LUI A0, 0x8018
            c.A0 = c.A0 + 0x6E4C; // ADDIU A0, A0, 0x6E4C
            c.RA = 0x80187A08; // JAL FntPrint
            SoTN_main.FntPrint(c, m);
            c.A0 = 0x80180000; // LUI A0, 0x8018
            c.A0 = c.A0 + 0x6E5C; // ADDIU A0, A0, 0x6E5C
            c.A1 = c.S4; // OR A1, S4, R0
            c.A2 = c.S5; // OR A2, S5, R0
            c.RA = 0x80187A1C; // JAL FntPrint
            SoTN_main.FntPrint(c, m);
            c.V0 = 2; // ADDIU V0, R0, 0x2
            c.A0 = 0x80070000; // LUI A0, 0x8007
            c.A0 = c.A0 + 0x33DA; // ADDIU A0, A0, 0x33DA
            c.At = 0x80090000; // LUI AT, 0x8009
            mem.WriteU32(c.At + 0x7C98, c.V0); // SW V0, 0x7C98(AT)
            c.V0 = mem.ReadU16(c.A0); // LHU V0, 0x0(A0)
            // The differences are shifted left by 8 before being added to 16-bit halfwords. S4 = 2
            // adds 512; S4 = -1 adds 0xFF00, wrapping within 16 bits.
            c.V1 = c.S4 << 8; // SLL V1, S4, 8
            c.V0 = c.V0 + c.V1; // ADDU V0, V0, V1
            mem.WriteU16(c.A0, (ushort)c.V0); // SH V0, 0x0(A0)
            c.V0 = 0x80070000; // LUI V0, 0x8007
            c.V0 = mem.ReadU16(c.V0 + 0x33DE); // LHU V0, 0x33DE(V0)
            c.V1 = c.S5 << 8; // SLL V1, S5, 8
            c.V0 = c.V0 + c.V1; // ADDU V0, V0, V1
            c.At = 0x80070000; // LUI AT, 0x8007
            mem.WriteU16(c.At + 0x33DE, (ushort)c.V0); // SH V0, 0x33DE(AT)
            c.V0 = 128; // ADDIU V0, R0, 0x80
            // 128 is not below 7, so every later call skips the jump table and only reprints the
            // stored index before pulsing.
            mem.WriteU16(c.S3 + 44, (ushort)c.V0); // SH V0, 0x2C(S3)
            goto L11; // BEQ R0, R0

            L7:
            c.A0 = 0; // OR A0, R0, R0
            c.A1 = 0; // OR A1, R0, R0
            c.V0 = 16; // ADDIU V0, R0, 0x10
            c.A2 = 0; // OR A2, R0, R0
            c.At = 0x80070000; // LUI AT, 0x8007
            mem.WriteU32(c.At + 0x2EF4, 0); // SW R0, 0x2EF4(AT)
            c.At = 0x80070000; // LUI AT, 0x8007
            mem.WriteU32(c.At + 0x2EFC, c.V0); // SW V0, 0x2EFC(AT)
            c.S2 = mem.ReadU32(c.S3 + 132); // LW S2, 0x84(S3)
            c.V0 = 8; // ADDIU V0, R0, 0x8
            c.At = 0x80040000; // LUI AT, 0x8004
            mem.WriteU32(c.At - 0x3748, 0); // SW R0, -0x3748(AT)
            mem.WriteU16(c.S2 + 50, (ushort)c.V0); // SH V0, 0x32(S2)
            // The 17th primitive goes back to black, and the full-screen one is set to 248 before
            // L8 fades it.
            mem.WriteU8(c.S2 + 4, (byte)0); // SB R0, 0x4(S2)
            mem.WriteU8(c.S2 + 6, (byte)0); // SB R0, 0x6(S2)
            mem.WriteU8(c.S2 + 5, (byte)0); // SB R0, 0x5(S2)
            c.S2 = mem.ReadU32(c.S2); // LW S2, 0x0(S2)
            c.V0 = 248; // ADDIU V0, R0, 0xF8
            mem.WriteU8(c.S2 + 6, (byte)c.V0); // SB V0, 0x6(S2)
            mem.WriteU8(c.S2 + 5, (byte)c.V0); // SB V0, 0x5(S2)
            mem.WriteU8(c.S2 + 4, (byte)c.V0); // SB V0, 0x4(S2)
            c.V1 = mem.ReadU32(c.S2 + 4); // LW V1, 0x4(S2)
            c.A3 = mem.ReadU32(c.S2 + 4); // LW A3, 0x4(S2)
            c.T0 = mem.ReadU32(c.S2 + 4); // LW T0, 0x4(S2)
            c.V0 = 49; // ADDIU V0, R0, 0x31
            mem.WriteU16(c.S2 + 50, (ushort)c.V0); // SH V0, 0x32(S2)
            mem.WriteU32(c.S2 + 16, c.V1); // SW V1, 0x10(S2)
            mem.WriteU32(c.S2 + 28, c.A3); // SW A3, 0x1C(S2)
            mem.WriteU32(c.S2 + 40, c.T0); // SW T0, 0x28(S2)
            c.V0 = 0x80040000; // LUI V0, 0x8004
            // The function pointed to by the word at 0x8003C7E8 is called with A0..A3 all zero.
            // The step then advances and execution falls into L8 in the same call.
            c.V0 = mem.ReadU32(c.V0 - 0x3818); // LW V0, -0x3818(V0)
            c.A3 = 0; // OR A3, R0, R0
            c.RA = 0x80187AEC; // JALR V0
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16(c.S3 + 44); // LHU V0, 0x2C(S3)
            c.V0 = c.V0 + 1; // ADDIU V0, V0, 0x1
            mem.WriteU16(c.S3 + 44, (ushort)c.V0); // SH V0, 0x2C(S3)
            L8:
            c.V0 = 16; // ADDIU V0, R0, 0x10
            c.At = 0x80070000; // LUI AT, 0x8007
            mem.WriteU32(c.At + 0x2EF4, 0); // SW R0, 0x2EF4(AT)
            c.At = 0x80070000; // LUI AT, 0x8007
            mem.WriteU32(c.At + 0x2EFC, c.V0); // SW V0, 0x2EFC(AT)
            c.S2 = mem.ReadU32(c.S3 + 132); // LW S2, 0x84(S3)
            c.S2 = mem.ReadU32(c.S2); // LW S2, 0x0(S2)
            c.At = 0x80040000; // LUI AT, 0x8004
            mem.WriteU32(c.At - 0x3748, 0); // SW R0, -0x3748(AT)
            // The full-screen primitive dims by 4 per call, so 248 reaches 0 after 62 calls. The
            // next call goes negative: it clamps to 0, writes 1 to the step and sets the word at
            // 0x8003C8B8.
            c.A1 = mem.ReadU8(c.S2 + 4); // LBU A1, 0x4(S2)
            c.A1 = c.A1 - 4; // ADDIU A1, A1, -0x4
            if ((int)c.A1 >= 0) // BGEZ A1
            {
                c.V0 = (uint)((int)c.A1 < 40 ? 1 : 0); // SLTI V0, A1, 0x28
            }
            else // fall-through delay slot: SLTI V0, A1, 0x28
            {
                c.V0 = (uint)((int)c.A1 < 40 ? 1 : 0); // SLTI V0, A1, 0x28
                c.A1 = 0; // OR A1, R0, R0
                c.V0 = 8; // ADDIU V0, R0, 0x8
                mem.WriteU16(c.S2 + 50, (ushort)c.V0); // SH V0, 0x32(S2)
                c.V0 = 1; // ADDIU V0, R0, 0x1
                c.At = 0x80040000; // LUI AT, 0x8004
                mem.WriteU32(c.At - 0x3748, c.V0); // SW V0, -0x3748(AT)
                c.V0 = 1; // ADDIU V0, R0, 0x1
                mem.WriteU16(c.S3 + 44, (ushort)c.V0); // SH V0, 0x2C(S3)
                c.V0 = (uint)((int)c.A1 < 40 ? 1 : 0); // SLTI V0, A1, 0x28
            }
            // The flag at 0x80180648 is cleared once the brightness is below 40, which with steps
            // of 4 is from 36 downward.
            if (c.V0 == 0) // BEQ V0, R0
            {
                c.V0 = c.A1; // OR V0, A1, R0
            }
            else // branch_likely delay slot:
            {
                c.V0 = c.A1; // OR V0, A1, R0
                c.At = 0x80180000; // LUI AT, 0x8018
                mem.WriteU32(c.At + 0x648, 0); // SW R0, 0x648(AT)
            }
            L9:
            mem.WriteU8(c.S2 + 4, (byte)c.V0); // SB V0, 0x4(S2)
            mem.WriteU8(c.S2 + 6, (byte)c.V0); // SB V0, 0x6(S2)
            mem.WriteU8(c.S2 + 5, (byte)c.V0); // SB V0, 0x5(S2)
            L10:
            c.V0 = mem.ReadU32(c.S2 + 4); // LW V0, 0x4(S2)
            c.V1 = mem.ReadU32(c.S2 + 4); // LW V1, 0x4(S2)
            c.A0 = mem.ReadU32(c.S2 + 4); // LW A0, 0x4(S2)
            mem.WriteU32(c.S2 + 16, c.V0); // SW V0, 0x10(S2)
            mem.WriteU32(c.S2 + 28, c.V1); // SW V1, 0x1C(S2)
            mem.WriteU32(c.S2 + 40, c.A0); // SW A0, 0x28(S2)
            goto L11;
        }
        // This path serves steps 7 and up. It reprints the index saved at 0x80193AA0 and the same
        // offsets L5 printed, without moving anything.
        c.A0 = 0x80180000; // LUI A0, 0x8018
        c.A0 = c.A0 + 0x6E3C; // ADDIU A0, A0, 0x6E3C
        c.A1 = 0x80190000; // LUI A1, 0x8019
        c.A1 = mem.ReadU32(c.A1 + 0x3AA0); // LW A1, 0x3AA0(A1)
        c.V0 = 0x80180000; // LUI V0, 0x8018
        c.V0 = c.V0 + 0x65C; // ADDIU V0, V0, 0x65C
        c.V1 = c.A1 << 2; // SLL V1, A1, 2
        c.S0 = c.V1 + c.V0; // ADDU S0, V1, V0
        c.A3 = (uint)(short)mem.ReadU16(c.S0); // LH A3, 0x0(S0)
        c.V1 = 0x80070000; // LUI V1, 0x8007
        c.V1 = mem.ReadU32(c.V1 + 0x30B0); // LW V1, 0x30B0(V1)
        c.A2 = (uint)(short)mem.ReadU16(c.S0 + 2); // LH A2, 0x2(S0)
        c.V0 = 0x80070000; // LUI V0, 0x8007
        c.V0 = mem.ReadU32(c.V0 + 0x30B4); // LW V0, 0x30B4(V0)
        c.S4 = c.A3 - c.V1; // SUBU S4, A3, V1
        c.S5 = c.A2 - c.V0; // SUBU S5, A2, V0
        c.RA = 0x80187BD8; // JAL FntPrint
        SoTN_main.FntPrint(c, m);
        c.A1 = (uint)(short)mem.ReadU16(c.S0); // LH A1, 0x0(S0)
        c.A2 = (uint)(short)mem.ReadU16(c.S0 + 2); // LH A2, 0x2(S0)
        c.A0 = 0x80180000; // LUI A0, 0x8018
        c.A0 = c.A0 + 0x6E4C; // ADDIU A0, A0, 0x6E4C
        c.RA = 0x80187BF0; // JAL FntPrint
        SoTN_main.FntPrint(c, m);
        c.A0 = 0x80180000; // LUI A0, 0x8018
        c.A0 = c.A0 + 0x6E5C; // ADDIU A0, A0, 0x6E5C
        c.A1 = c.S4; // OR A1, S4, R0
        c.A2 = c.S5; // OR A2, S5, R0
        c.RA = 0x80187C04; // JAL FntPrint
        SoTN_main.FntPrint(c, m);
        L11:
        c.A0 = 0x80190000; // LUI A0, 0x8019
        c.A0 = mem.ReadU32(c.A0 + 0x3AA8); // LW A0, 0x3AA8(A0)
        // The phase at 0x80193AA8 advances by 16 per call. The level at 0x80193AAC is
        // rsin(phase)>>8 + 208, clamped to 0..255. 0x80193AA4 gets the matching cosine value as a
        // scale. Example: a sine of 4096 gives 16 + 208 = 224.
        c.A0 = c.A0 + 16; // ADDIU A0, A0, 0x10
        c.At = 0x80190000; // LUI AT, 0x8019
        mem.WriteU32(c.At + 0x3AA8, c.A0); // SW A0, 0x3AA8(AT)
        c.RA = 0x80187C24; // JAL rsin
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 8); // SRA V0, V0, 8
        c.V0 = c.V0 + 208; // ADDIU V0, V0, 0xD0
        c.At = 0x80190000; // LUI AT, 0x8019
        mem.WriteU32(c.At + 0x3AAC, c.V0); // SW V0, 0x3AAC(AT)
        if ((int)c.V0 < 0) // BLTZ V0
        {
            c.At = 0x80190000; // LUI AT, 0x8019
            mem.WriteU32(c.At + 0x3AAC, 0); // SW R0, 0x3AAC(AT)
        }
        c.V0 = 0x80190000; // LUI V0, 0x8019
        c.V0 = mem.ReadU32(c.V0 + 0x3AAC); // LW V0, 0x3AAC(V0)
        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0); // SLTI V0, V0, 0x100
        if (c.V0 == 0) // BEQ V0, R0
        {
            c.V0 = 255; // ADDIU V0, R0, 0xFF
            c.At = 0x80190000; // LUI AT, 0x8019
            mem.WriteU32(c.At + 0x3AAC, c.V0); // SW V0, 0x3AAC(AT)
        }
        c.A0 = 0x80190000; // LUI A0, 0x8019
        c.A0 = mem.ReadU32(c.A0 + 0x3AA8); // LW A0, 0x3AA8(A0)
        c.S4 = 0x80180000; // LUI S4, 0x8018
        c.S4 = c.S4 + 0x608; // ADDIU S4, S4, 0x608
        c.S0 = 0; // OR S0, R0, R0
        c.RA = 0x80187C80; // JAL rcos
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 8); // SRA V0, V0, 8
        c.S2 = mem.ReadU32(c.S3 + 124); // LW S2, 0x7C(S3)
        c.V0 = c.V0 + 208; // ADDIU V0, V0, 0xD0
        c.At = 0x80190000; // LUI AT, 0x8019
        mem.WriteU32(c.At + 0x3AA4, c.V0); // SW V0, 0x3AA4(AT)
        do // Loop: BGEZ S0
        {
            Interrupts.Poll(c, m);
            // This is a signed modulo 16; the +15 makes the shift round toward zero for negatives.
            // S0 stays in 0..15 here, so this first one gives S0 itself. The later ones reduce
            // S0+5, S0+10 and so on; e.g. 12+5 = 17 gives 1.
            if ((int)c.S0 >= 0)
            {
                c.V0 = c.S0; // OR V0, S0, R0
            }
            else
            {
                c.V0 = c.S0; // OR V0, S0, R0
                c.V0 = c.S0 + 15; // ADDIU V0, S0, 0xF
            }
            c.V0 = (uint)((int)c.V0 >> 4); // SRA V0, V0, 4
            c.V0 = c.V0 << 4; // SLL V0, V0, 4
            c.V0 = c.S0 - c.V0; // SUBU V0, S0, V0
            c.V0 = c.V0 << 2; // SLL V0, V0, 2
            c.V0 = c.V0 + c.S4; // ADDU V0, V0, S4
            c.A0 = mem.ReadU32(c.V0); // LW A0, 0x0(V0)
            c.RA = 0x80187CC0; // JAL rsin
            SoTN_main.rsin(c, m);
            // Each channel is ((rsin(entry)+4096)>>6) * scale >> 8, and the +255 makes negative
            // products round toward zero. Example: a sine of 0 gives 64, and with scale 208 that
            // is 13312 >> 8 = 52.
            c.V0 = c.V0 + 4096; // ADDIU V0, V0, 0x1000
            c.V1 = 0x80190000; // LUI V1, 0x8019
            c.V1 = mem.ReadU32(c.V1 + 0x3AA4); // LW V1, 0x3AA4(V1)
            c.V0 = (uint)((int)c.V0 >> 6); // SRA V0, V0, 6
            long _mul_0x800F1194 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)_mul_0x800F1194;
            c.HI = (uint)(_mul_0x800F1194 >> 32);
            c.V0 = c.LO; // MFLO V0
            if ((int)c.V0 >= 0) // BGEZ V0
            {
                c.V1 = c.S0 + 5;
            }
            else // fall-through delay slot: ADDIU V1, S0, 0x5
            {
                c.V1 = c.S0 + 5; // ADDIU V1, S0, 0x5
                c.V0 = c.V0 + 255; // ADDIU V0, V0, 0xFF
            }
            c.V0 = (uint)((int)c.V0 >> 8); // SRA V0, V0, 8
            // Bytes +4..+6 use table entries S0, S0+5 and S0+10. Bytes +16..+18 use S0+1, S0+6 and
            // S0+11. Neighbouring colour slots therefore sample offset phases of the 16-entry
            // table at 0x80180608.
            mem.WriteU8(c.S2 + 4, (byte)c.V0); // SB V0, 0x4(S2)
            if ((int)c.V1 >= 0) // BGEZ V1
            {
                c.V0 = c.V1;
            }
            else // fall-through delay slot: OR V0, V1, R0
            {
                c.V0 = c.V1; // OR V0, V1, R0
                c.V0 = c.S0 + 20; // ADDIU V0, S0, 0x14
            }
            c.V0 = (uint)((int)c.V0 >> 4); // SRA V0, V0, 4
            c.V0 = c.V0 << 4; // SLL V0, V0, 4
            c.V0 = c.V1 - c.V0; // SUBU V0, V1, V0
            c.V0 = c.V0 << 2; // SLL V0, V0, 2
            c.V0 = c.V0 + c.S4; // ADDU V0, V0, S4
            c.A0 = mem.ReadU32(c.V0); // LW A0, 0x0(V0)
            c.RA = 0x80187D18; // JAL rsin
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096; // ADDIU V0, V0, 0x1000
            c.V1 = 0x80190000; // LUI V1, 0x8019
            c.V1 = mem.ReadU32(c.V1 + 0x3AA4); // LW V1, 0x3AA4(V1)
            c.V0 = (uint)((int)c.V0 >> 6); // SRA V0, V0, 6
            long _mul_0x800F11E4 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)_mul_0x800F11E4;
            c.HI = (uint)(_mul_0x800F11E4 >> 32);
            c.V0 = c.LO; // MFLO V0
            if ((int)c.V0 >= 0) // BGEZ V0
            {
                c.V1 = c.S0 + 10;
            }
            else // fall-through delay slot: ADDIU V1, S0, 0xA
            {
                c.V1 = c.S0 + 10; // ADDIU V1, S0, 0xA
                c.V0 = c.V0 + 255; // ADDIU V0, V0, 0xFF
            }
            c.V0 = (uint)((int)c.V0 >> 8); // SRA V0, V0, 8
            mem.WriteU8(c.S2 + 5, (byte)c.V0); // SB V0, 0x5(S2)
            if ((int)c.V1 >= 0) // BGEZ V1
            {
                c.V0 = c.V1;
            }
            else // fall-through delay slot: OR V0, V1, R0
            {
                c.V0 = c.V1; // OR V0, V1, R0
                c.V0 = c.S0 + 25; // ADDIU V0, S0, 0x19
            }
            c.V0 = (uint)((int)c.V0 >> 4); // SRA V0, V0, 4
            c.V0 = c.V0 << 4; // SLL V0, V0, 4
            c.V0 = c.V1 - c.V0; // SUBU V0, V1, V0
            c.V0 = c.V0 << 2; // SLL V0, V0, 2
            c.V0 = c.V0 + c.S4; // ADDU V0, V0, S4
            c.A0 = mem.ReadU32(c.V0); // LW A0, 0x0(V0)
            c.RA = 0x80187D70; // JAL rsin
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096; // ADDIU V0, V0, 0x1000
            c.V1 = 0x80190000; // LUI V1, 0x8019
            c.V1 = mem.ReadU32(c.V1 + 0x3AA4); // LW V1, 0x3AA4(V1)
            c.V0 = (uint)((int)c.V0 >> 6); // SRA V0, V0, 6
            long _mul_0x800F1244 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)_mul_0x800F1244;
            c.HI = (uint)(_mul_0x800F1244 >> 32);
            c.V0 = c.LO; // MFLO V0
            if ((int)c.V0 >= 0) // BGEZ V0
            {
                c.S1 = c.S0 + 1;
            }
            else // fall-through delay slot: ADDIU S1, S0, 0x1
            {
                c.S1 = c.S0 + 1; // ADDIU S1, S0, 0x1
                c.V0 = c.V0 + 255; // ADDIU V0, V0, 0xFF
            }
            c.V0 = (uint)((int)c.V0 >> 8); // SRA V0, V0, 8
            mem.WriteU8(c.S2 + 6, (byte)c.V0); // SB V0, 0x6(S2)
            if ((int)c.S1 >= 0) // BGEZ S1
            {
                c.V0 = c.S1;
            }
            else // fall-through delay slot: OR V0, S1, R0
            {
                c.V0 = c.S1; // OR V0, S1, R0
                c.V0 = c.S0 + 16; // ADDIU V0, S0, 0x10
            }
            c.V0 = (uint)((int)c.V0 >> 4); // SRA V0, V0, 4
            c.V0 = c.V0 << 4; // SLL V0, V0, 4
            c.V0 = c.S1 - c.V0; // SUBU V0, S1, V0
            c.V0 = c.V0 << 2; // SLL V0, V0, 2
            c.V0 = c.V0 + c.S4; // ADDU V0, V0, S4
            c.A0 = mem.ReadU32(c.V0); // LW A0, 0x0(V0)
            c.RA = 0x80187DC8; // JAL rsin
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096; // ADDIU V0, V0, 0x1000
            c.V1 = 0x80190000; // LUI V1, 0x8019
            c.V1 = mem.ReadU32(c.V1 + 0x3AA4); // LW V1, 0x3AA4(V1)
            c.V0 = (uint)((int)c.V0 >> 6); // SRA V0, V0, 6
            long _mul_0x800F12A4 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)_mul_0x800F12A4;
            c.HI = (uint)(_mul_0x800F12A4 >> 32);
            c.V0 = c.LO; // MFLO V0
            if ((int)c.V0 >= 0) // BGEZ V0
            {
                c.V1 = c.S0 + 6;
            }
            else // fall-through delay slot: ADDIU V1, S0, 0x6
            {
                c.V1 = c.S0 + 6; // ADDIU V1, S0, 0x6
                c.V0 = c.V0 + 255; // ADDIU V0, V0, 0xFF
            }
            c.V0 = (uint)((int)c.V0 >> 8); // SRA V0, V0, 8
            mem.WriteU8(c.S2 + 16, (byte)c.V0); // SB V0, 0x10(S2)
            if ((int)c.V1 >= 0) // BGEZ V1
            {
                c.V0 = c.V1;
            }
            else // fall-through delay slot: OR V0, V1, R0
            {
                c.V0 = c.V1; // OR V0, V1, R0
                c.V0 = c.S0 + 21; // ADDIU V0, S0, 0x15
            }
            c.V0 = (uint)((int)c.V0 >> 4); // SRA V0, V0, 4
            c.V0 = c.V0 << 4; // SLL V0, V0, 4
            c.V0 = c.V1 - c.V0; // SUBU V0, V1, V0
            c.V0 = c.V0 << 2; // SLL V0, V0, 2
            c.V0 = c.V0 + c.S4; // ADDU V0, V0, S4
            c.A0 = mem.ReadU32(c.V0); // LW A0, 0x0(V0)
            c.RA = 0x80187E20; // JAL rsin
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096; // ADDIU V0, V0, 0x1000
            c.V1 = 0x80190000; // LUI V1, 0x8019
            c.V1 = mem.ReadU32(c.V1 + 0x3AA4); // LW V1, 0x3AA4(V1)
            c.V0 = (uint)((int)c.V0 >> 6); // SRA V0, V0, 6
            long _mul_0x800F1304 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)_mul_0x800F1304;
            c.HI = (uint)(_mul_0x800F1304 >> 32);
            c.V0 = c.LO; // MFLO V0
            if ((int)c.V0 >= 0) // BGEZ V0
            {
                c.V1 = c.S0 + 11;
            }
            else // fall-through delay slot: ADDIU V1, S0, 0xB
            {
                c.V1 = c.S0 + 11; // ADDIU V1, S0, 0xB
                c.V0 = c.V0 + 255; // ADDIU V0, V0, 0xFF
            }
            c.V0 = (uint)((int)c.V0 >> 8); // SRA V0, V0, 8
            mem.WriteU8(c.S2 + 17, (byte)c.V0); // SB V0, 0x11(S2)
            if ((int)c.V1 >= 0) // BGEZ V1
            {
                c.V0 = c.V1;
            }
            else // fall-through delay slot: OR V0, V1, R0
            {
                c.V0 = c.V1; // OR V0, V1, R0
                c.V0 = c.S0 + 26; // ADDIU V0, S0, 0x1A
            }
            c.V0 = (uint)((int)c.V0 >> 4); // SRA V0, V0, 4
            c.V0 = c.V0 << 4; // SLL V0, V0, 4
            c.V0 = c.V1 - c.V0; // SUBU V0, V1, V0
            c.V0 = c.V0 << 2; // SLL V0, V0, 2
            c.V0 = c.V0 + c.S4; // ADDU V0, V0, S4
            c.A0 = mem.ReadU32(c.V0); // LW A0, 0x0(V0)
            c.RA = 0x80187E78; // JAL rsin
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096; // ADDIU V0, V0, 0x1000
            c.V1 = 0x80190000; // LUI V1, 0x8019
            c.V1 = mem.ReadU32(c.V1 + 0x3AA4); // LW V1, 0x3AA4(V1)
            c.V0 = (uint)((int)c.V0 >> 6); // SRA V0, V0, 6
            long _mul_0x800F1364 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)_mul_0x800F1364;
            c.HI = (uint)(_mul_0x800F1364 >> 32);
            c.V0 = c.LO; // MFLO V0
            if ((int)c.V0 >= 0) // BGEZ V0
            {
                c.V1 = c.S0 << 2;
            }
            else // fall-through delay slot: SLL V1, S0, 2
            {
                c.V1 = c.S0 << 2; // SLL V1, S0, 2
                c.V0 = c.V0 + 255; // ADDIU V0, V0, 0xFF
            }
            c.V0 = (uint)((int)c.V0 >> 8); // SRA V0, V0, 8
            mem.WriteU8(c.S2 + 18, (byte)c.V0); // SB V0, 0x12(S2)
            c.V0 = 0x80190000; // LUI V0, 0x8019
            // LBU reads the low byte of the clamped word, which holds the full 0..255 level.
            c.V0 = mem.ReadU8(c.V0 + 0x3AAC); // LBU V0, 0x3AAC(V0)
            c.V1 = c.V1 + c.S4; // ADDU V1, V1, S4
            mem.WriteU8(c.S2 + 42, (byte)c.V0); // SB V0, 0x2A(S2)
            mem.WriteU8(c.S2 + 41, (byte)c.V0); // SB V0, 0x29(S2)
            mem.WriteU8(c.S2 + 40, (byte)c.V0); // SB V0, 0x28(S2)
            mem.WriteU8(c.S2 + 30, (byte)c.V0); // SB V0, 0x1E(S2)
            mem.WriteU8(c.S2 + 29, (byte)c.V0); // SB V0, 0x1D(S2)
            mem.WriteU8(c.S2 + 28, (byte)c.V0); // SB V0, 0x1C(S2)
            // Only entry S0 of the phase table moves, by 32 per primitive per call. It is
            // addressed directly because S0 is below 16.
            c.V0 = mem.ReadU32(c.V1); // LW V0, 0x0(V1)
            c.S0 = c.S1; // OR S0, S1, R0
            c.V0 = c.V0 + 32; // ADDIU V0, V0, 0x20
            mem.WriteU32(c.V1, c.V0); // SW V0, 0x0(V1)
            c.V0 = (uint)((int)c.S0 < 16 ? 1 : 0); // SLTI V0, S0, 0x10
            c.S2 = mem.ReadU32(c.S2); // LW S2, 0x0(S2)
        } while (c.V0 != 0);
        L12:
        c.RA = mem.ReadU32(c.SP + 52); // LW RA, 0x34(SP)
        c.FP = mem.ReadU32(c.SP + 48); // LW FP, 0x30(SP)
        c.S7 = mem.ReadU32(c.SP + 44); // LW S7, 0x2C(SP)
        c.S6 = mem.ReadU32(c.SP + 40); // LW S6, 0x28(SP)
        c.S5 = mem.ReadU32(c.SP + 36); // LW S5, 0x24(SP)
        c.S4 = mem.ReadU32(c.SP + 32); // LW S4, 0x20(SP)
        c.S3 = mem.ReadU32(c.SP + 28); // LW S3, 0x1C(SP)
        c.S2 = mem.ReadU32(c.SP + 24); // LW S2, 0x18(SP)
        c.S1 = mem.ReadU32(c.SP + 20); // LW S1, 0x14(SP)
        c.S0 = mem.ReadU32(c.SP + 16); // LW S0, 0x10(SP)
        c.SP = c.SP + 56; // ADDIU SP, SP, 0x38
    }
}
