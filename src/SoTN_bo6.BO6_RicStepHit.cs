using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        /// <summary>
        /// Runs one step of the state whose number is the halfword at 0x80076306. A0 carries a flag
        /// word, and A1 and A2 choose the case. Cases set the word at 0x800762E4, the next state
        /// and the word at 0x80076324. They call through the word at 0x8003C7DC and then act on the
        /// flag bits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO6_RicStepHit(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The state halfword at 0x80076306 is zero-extended. Cases below write 1, 6 or 7 back
            // to it, which picks the case on a later call.
            c.V1 = 2147942400U;//lui V1, $8007
            c.V1 = mem.ReadU16(c.V1 + 25350U);//lhu V1, $6306(V1)
            c.SP = c.SP - 32U;//addiu SP, SP, $FFE0
            mem.WriteU32(c.SP + 20U, c.S1);//sw S1, $0014(SP)
            // Arguments are moved crosswise. A0 goes to S1, the flag word tested with masks below.
            // A1 goes to S0, the value compared with 16, 5 and 3. A2 goes to S2, from which the
            // table index is taken.
            c.S1 = c.A0;//addu S1, A0, ZERO
            mem.WriteU32(c.SP + 16U, c.S0);//sw S0, $0010(SP)
            c.S0 = c.A1;//addu S0, A1, ZERO
            mem.WriteU32(c.SP + 24U, c.S2);//sw S2, $0018(SP)
            c.S2 = c.A2;//addu S2, A2, ZERO
            // Only states 0 to 7 have table entries, and 8 or more goes straight to the epilogue.
            // Example: state 3 reads the word at 0x801A0000 + 3*4 + 0x6BCC = 0x801A6BD8.
            c.V0 = (uint)(c.V1 < 8U ? 1 : 0);//sltiu V0, V1, $0008
            // RA is saved on both paths, so the epilogue reload is valid even when the state is 8
            // or more and no case runs.
            if (c.V0 == 0) { mem.WriteU32(c.SP + 28U, c.RA); }//sw RA, $001C(SP)
            else
            {
                mem.WriteU32(c.SP + 28U, c.RA);//sw RA, $001C(SP)
                c.V0 = c.V1 << 2;//sll V0, V1, 2
                c.At = 2149187584U;//lui AT, $801A
                c.At = (uint)((c.At + (int)c.V0) & 0xFFFFFFFF);//addu AT, AT, V0
                c.V0 = mem.ReadU32(c.At + 27596U);//lw V0, $6BCC(AT)
                switch (c.V0) {
                    case 2149283940U: goto L_801B7864;
                    case 2149284252U: goto L_801B799C;
                    case 2149284344U: goto L_801B79F8;
                    case 2149284428U: goto L_801B7A4C;
                    case 2149285136U: goto L_801B7D10;
                    case 2149285212U: goto L_801B7D5C;
                    case 2149285340U: goto L_801B7DDC;
                    // A table word that matches none of the cases is run through the dispatcher.
                    // The method then returns at once, without the epilogue restoring SP, RA or S0
                    // to S2.
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
            }
            goto L_Epilogue;
        L_801B7864:
            c.RA = 2149283948U;
            BO6_RicResetPose(c, m);
            c.V0 = (uint)((uint)c.S0 < 16U ? 1 : 0);//sltiu V0, S0, $0010
            if (c.V0 != 0)
            {
                c.RA = 2149283968U;
                func_us_801B77D8(c, m);
                c.V0 = (uint)((uint)c.S1 & 16384U);//andi V0, S1, $4000
            }
            else
            {
                c.V0 = 2147942400U;//lui V0, $8007
                c.V0 = mem.ReadU16(c.V0 + 25324U);//lhu V0, $62EC(V0)
                c.At = 2147942400U;//lui AT, $8007
                mem.WriteU16(c.At + 25354U, (ushort)c.V0);//sh V0, $630A(AT)
                c.V0 = (uint)((uint)c.S1 & 16384U);//andi V0, S1, $4000
            }

            if (c.V0 == 0)
            {
                c.A1 = 48U;//addiu A1, ZERO, $0030
            }
            else
            {
                // Flag 0x4000 wins over every later check. It runs its own setup and the call
                // through 0x8003C7DC, then leaves without reaching L_ApplyFlags.
                c.A1 = 48U;//addiu A1, ZERO, $0030
                c.A0 = 2147942400U;//lui A0, $8007
                // A0 is reloaded from 0x8006C3B8 before each call to 0x801BBDC0 because argument
                // registers are not preserved across calls. Every such call passes A2 = 0.
                c.A0 = mem.ReadU32(c.A0 - 15432U);//lw A0, $C3B8(A0)
                c.A2 = 0U;//addu A2, ZERO, ZERO
                c.RA = 2149284020U;
                Dispatcher.Call(c, m, 2149301696U);
                // 0xFFFE0000 | 0xC000 gives A0 = 0xFFFEC000, which is -81920 as a signed word.
                // Every case passes this same value to func_us_801B9ACC.
                c.A0 = 4294836224U;//lui A0, $FFFE
                // 0xFFFC0000 is -262144 as a signed word. Cases store 0, this value or 0xFFFD0000
                // (-196608) at 0x800762E4.
                c.V0 = 4294705152U;//lui V0, $FFFC
                c.At = 2147942400U;//lui AT, $8007
                mem.WriteU32(c.At + 25316U, c.V0);//sw V0, $62E4(AT)
                c.A0 = (uint)((uint)c.A0 | 49152U);//ori A0, A0, $C000
                c.RA = 2149284044U;
                func_us_801B9ACC(c, m);
                c.A1 = 48U;//addiu A1, ZERO, $0030
                c.A0 = 2147942400U;//lui A0, $8007
                c.A0 = mem.ReadU32(c.A0 - 15432U);//lw A0, $C3B8(A0)
                c.V0 = 1U;//addiu V0, ZERO, $0001
                c.At = 2147942400U;//lui AT, $8007
                mem.WriteU16(c.At + 25350U, (ushort)c.V0);//sh V0, $6306(AT)
                c.V0 = 2149056512U;//lui V0, $8018
                c.V0 = (uint)(c.V0 + 8780);//addiu V0, V0, $224C
                c.At = 2147942400U;//lui AT, $8007
                mem.WriteU32(c.At + 25380U, c.V0);//sw V0, $6324(AT)
                c.V0 = 33312U;//addiu V0, ZERO, $8220
                c.At = 2149384192U;//lui AT, $801D
                mem.WriteU16(c.At + 5720U, (ushort)c.V0);//sh V0, $1658(AT)
                c.A2 = 0U;//addu A2, ZERO, ZERO
                c.RA = 2149284104U;
                Dispatcher.Call(c, m, 2149301696U);
                c.A1 = 4587520U;//lui A1, $0046
                c.A1 = (uint)((uint)c.A1 | 33U);//ori A1, A1, $0021
                c.A0 = 2147942400U;//lui A0, $8007
                c.A0 = mem.ReadU32(c.A0 - 15432U);//lw A0, $C3B8(A0)
                c.A2 = 0U;//addu A2, ZERO, ZERO
                c.RA = 2149284128U;
                Dispatcher.Call(c, m, 2149301696U);
                c.V1 = 2147745792U;//lui V1, $8004
                c.V1 = mem.ReadU32(c.V1 - 14372U);//lw V1, $C7DC(V1)
                c.V0 = 6U;//addiu V0, ZERO, $0006
                c.At = 2149384192U;//lui AT, $801D
                mem.WriteU16(c.At + 5628U, (ushort)c.V0);//sh V0, $15FC(AT)
                c.A0 = 2107U;//addiu A0, ZERO, $083B
                c.RA = 2149284156U;//jalr RA, V1
                Dispatcher.Call(c, m, c.V1);
                goto L_Epilogue;
            }

            // Flag 0x2000 forces S0 to 3, so the S0 == 2 table is never used while this flag is
            // set.
            c.V0 = (uint)((uint)c.S1 & 8192U);//andi V0, S1, $2000
            if (c.V0 == 0)
            {
                c.V0 = (uint)((uint)c.S0 < 5U ? 1 : 0);//sltiu V0, S0, $0005
            }
            else
            {
                c.V0 = (uint)((uint)c.S0 < 5U ? 1 : 0);//sltiu V0, S0, $0005
                c.S0 = 3U;//addiu S0, ZERO, $0003
                c.V0 = (uint)((uint)c.S0 < 5U ? 1 : 0);//sltiu V0, S0, $0005
            }

            // Only S0 == 2 reads the table at 0x801A6BEC. Every other S0 goes to L_801B7A6C and
            // the table at 0x801A6C04. Both use the same S2 - 1 index.
            if (c.V0 == 0)
            {
                c.V0 = (uint)((uint)c.S0 < 3U ? 1 : 0);//sltiu V0, S0, $0003
                goto L_801B7A6C;
            }
            c.V0 = (uint)((uint)c.S0 < 3U ? 1 : 0);//sltiu V0, S0, $0003
            if (c.V0 == 0)
            {
                c.V0 = 2U;//addiu V0, ZERO, $0002
                goto L_801B7A6C;
            }
            c.V0 = 2U;//addiu V0, ZERO, $0002
            if (c.S0 != (uint)c.V0)
            {
                c.V0 = (uint)((int)c.S2 - 1);//addiu V0, S2, $FFFF
                goto L_801B7A70;
            }
            c.V0 = (uint)((int)c.S2 - 1);//addiu V0, S2, $FFFF
            c.V0 = c.V0 << 16;//sll V0, V0, 16
            c.V1 = (uint)((int)c.V0 >> 16);//sra V1, V0, 16
            c.V0 = (uint)((uint)c.V1 < 5U ? 1 : 0);//sltiu V0, V1, $0005
            // Here an out-of-range index skips every case and goes straight to L_ApplyFlags.
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;//sll V0, V1, 2
                goto L_ApplyFlags;
            }
            c.V0 = c.V1 << 2;//sll V0, V1, 2
            c.At = 2149187584U;//lui AT, $801A
            c.At = (uint)((c.At + (int)c.V0) & 0xFFFFFFFF);//addu AT, AT, V0
            c.V0 = mem.ReadU32(c.At + 27628U);//lw V0, $6BEC(AT)
            switch (c.V0) {
                case 2149284252U: goto L_801B799C;
                case 2149284344U: goto L_801B79F8;
                case 2149284428U: goto L_801B7A4C;
                default: Dispatcher.Call(c, m, c.V0); return;
            }
        L_801B799C:
            c.A0 = 4294836224U;//lui A0, $FFFE
            c.At = 2147942400U;//lui AT, $8007
            // Each case that stores 0 at 0x800762E4 (this one, L_801B79F8 and L_801B7AEC) also
            // calls 0x801BBDC0 with A1 = 0.
            mem.WriteU32(c.At + 25316U, 0U);//sw ZERO, $62E4(AT)
            c.A0 = (uint)((uint)c.A0 | 49152U);//ori A0, A0, $C000
            c.RA = 2149284272U;
            func_us_801B9ACC(c, m);
            c.V1 = 2147745792U;//lui V1, $8004
            c.V1 = mem.ReadU32(c.V1 - 14372U);//lw V1, $C7DC(V1)
            c.V0 = 6U;//addiu V0, ZERO, $0006
            c.At = 2147942400U;//lui AT, $8007
            mem.WriteU16(c.At + 25350U, (ushort)c.V0);//sh V0, $6306(AT)
            c.V0 = 2149056512U;//lui V0, $8018
            c.V0 = (uint)(c.V0 + 8740);//addiu V0, V0, $2224
            c.At = 2147942400U;//lui AT, $8007
            mem.WriteU32(c.At + 25380U, c.V0);//sw V0, $6324(AT)
            c.A0 = 2103U;//addiu A0, ZERO, $0837
            c.RA = 2149284316U;//jalr RA, V1
            Dispatcher.Call(c, m, c.V1);
            c.A1 = 0U;//addu A1, ZERO, ZERO
            c.A0 = 2147942400U;//lui A0, $8007
            c.A0 = mem.ReadU32(c.A0 - 15432U);//lw A0, $C3B8(A0)
            c.A2 = 0U;//addu A2, ZERO, ZERO
            c.RA = 2149284336U;
            Dispatcher.Call(c, m, 2149301696U);
            goto L_ApplyFlags;
        L_801B79F8:
            c.A0 = 4294836224U;//lui A0, $FFFE
            c.At = 2147942400U;//lui AT, $8007
            mem.WriteU32(c.At + 25316U, 0U);//sw ZERO, $62E4(AT)
            c.A0 = (uint)((uint)c.A0 | 49152U);//ori A0, A0, $C000
            c.RA = 2149284364U;
            func_us_801B9ACC(c, m);
            c.A1 = 0U;//addu A1, ZERO, ZERO
            c.A0 = 2147942400U;//lui A0, $8007
            c.A0 = mem.ReadU32(c.A0 - 15432U);//lw A0, $C3B8(A0)
            c.V0 = 7U;//addiu V0, ZERO, $0007
            c.At = 2147942400U;//lui AT, $8007
            mem.WriteU16(c.At + 25350U, (ushort)c.V0);//sh V0, $6306(AT)
            c.V0 = 2149056512U;//lui V0, $8018
            c.V0 = (uint)(c.V0 + 8844);//addiu V0, V0, $228C
            c.At = 2147942400U;//lui AT, $8007
            mem.WriteU32(c.At + 25380U, c.V0);//sw V0, $6324(AT)
            c.A2 = 0U;//addu A2, ZERO, ZERO
            c.RA = 2149284412U;
            Dispatcher.Call(c, m, 2149301696U);
            c.V0 = 2147745792U;//lui V0, $8004
            c.V0 = mem.ReadU32(c.V0 - 14372U);//lw V0, $C7DC(V0)
            c.A0 = 2102U;//addiu A0, ZERO, $0836
            goto L_CallSound;
        L_801B7A4C:
            c.A0 = 4294836224U;//lui A0, $FFFE
            c.V0 = 4294770688U;//lui V0, $FFFD
            c.At = 2147942400U;//lui AT, $8007
            mem.WriteU32(c.At + 25316U, c.V0);//sw V0, $62E4(AT)
            c.A0 = (uint)((uint)c.A0 | 49152U);//ori A0, A0, $C000
            c.RA = 2149284452U;
            func_us_801B9ACC(c, m);
            c.A0 = 2104U;//addiu A0, ZERO, $0838
            goto L_SharedSound;
        L_801B7A6C:
            c.V0 = (uint)((int)c.S2 - 1);//addiu V0, S2, $FFFF
        L_801B7A70:
            c.V0 = c.V0 << 16;//sll V0, V0, 16
            c.V1 = (uint)((int)c.V0 >> 16);//sra V1, V0, 16
            c.V0 = (uint)((uint)c.V1 < 5U ? 1 : 0);//sltiu V0, V1, $0005
            // An index outside 0 to 4 is not skipped here as it is with the first table. Control
            // falls into L_801B7A9C below and takes that case's path.
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;//sll V0, V1, 2
            }
            else
            {
                c.V0 = c.V1 << 2;//sll V0, V1, 2
                c.At = 2149187584U;//lui AT, $801A
                c.At = (uint)((c.At + (int)c.V0) & 0xFFFFFFFF);//addu AT, AT, V0
                c.V0 = mem.ReadU32(c.At + 27652U);//lw V0, $6C04(AT)
                switch (c.V0) {
                    case 2149284508U: goto L_801B7A9C;
                    case 2149284588U: goto L_801B7AEC;
                    case 2149284672U: goto L_801B7B40;
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
            }
        L_801B7A9C:
            c.A0 = 4294836224U;//lui A0, $FFFE
            c.V0 = 4294705152U;//lui V0, $FFFC
            c.At = 2147942400U;//lui AT, $8007
            mem.WriteU32(c.At + 25316U, c.V0);//sw V0, $62E4(AT)
            c.A0 = (uint)((uint)c.A0 | 49152U);//ori A0, A0, $C000
            c.RA = 2149284532U;
            func_us_801B9ACC(c, m);
            c.A0 = 2105U;//addiu A0, ZERO, $0839
        // This tail is shared by L_801B7A4C, L_801B7A9C and the out-of-range path of
        // func_801B7A6C. It sets state 1 and stores 0x8018221C at 0x80076324, then calls through
        // 0x8003C7DC with the A0 chosen by the entering case.
        L_SharedSound:
            c.V1 = 2147745792U;//lui V1, $8004
            c.V1 = mem.ReadU32(c.V1 - 14372U);//lw V1, $C7DC(V1)
            c.V0 = 1U;//addiu V0, ZERO, $0001
            c.At = 2147942400U;//lui AT, $8007
            mem.WriteU16(c.At + 25350U, (ushort)c.V0);//sh V0, $6306(AT)
            c.V0 = 2149056512U;//lui V0, $8018
            c.V0 = (uint)(c.V0 + 8732);//addiu V0, V0, $221C
            c.At = 2147942400U;//lui AT, $8007
            mem.WriteU32(c.At + 25380U, c.V0);//sw V0, $6324(AT)
            c.RA = 2149284580U;//jalr RA, V1
            Dispatcher.Call(c, m, c.V1);
            goto L_ApplyFlags;
        L_801B7AEC:
            c.A0 = 4294836224U;//lui A0, $FFFE
            c.At = 2147942400U;//lui AT, $8007
            mem.WriteU32(c.At + 25316U, 0U);//sw ZERO, $62E4(AT)
            c.A0 = (uint)((uint)c.A0 | 49152U);//ori A0, A0, $C000
            c.RA = 2149284608U;
            func_us_801B9ACC(c, m);
            c.A1 = 0U;//addu A1, ZERO, ZERO
            c.A0 = 2147942400U;//lui A0, $8007
            c.A0 = mem.ReadU32(c.A0 - 15432U);//lw A0, $C3B8(A0)
            c.V0 = 7U;//addiu V0, ZERO, $0007
            c.At = 2147942400U;//lui AT, $8007
            mem.WriteU16(c.At + 25350U, (ushort)c.V0);//sh V0, $6306(AT)
            c.V0 = 2149056512U;//lui V0, $8018
            c.V0 = (uint)(c.V0 + 8844);//addiu V0, V0, $228C
            c.At = 2147942400U;//lui AT, $8007
            mem.WriteU32(c.At + 25380U, c.V0);//sw V0, $6324(AT)
            c.A2 = 0U;//addu A2, ZERO, ZERO
            c.RA = 2149284656U;
            Dispatcher.Call(c, m, 2149301696U);
            c.V0 = 2147745792U;//lui V0, $8004
            c.V0 = mem.ReadU32(c.V0 - 14372U);//lw V0, $C7DC(V0)
            c.A0 = 2106U;//addiu A0, ZERO, $083A
            goto L_CallSound;
        L_801B7B40:
            c.A0 = 4294836224U;//lui A0, $FFFE
            c.V0 = 4294770688U;//lui V0, $FFFD
            c.At = 2147942400U;//lui AT, $8007
            mem.WriteU32(c.At + 25316U, c.V0);//sw V0, $62E4(AT)
            c.A0 = (uint)((uint)c.A0 | 49152U);//ori A0, A0, $C000
            c.RA = 2149284696U;
            func_us_801B9ACC(c, m);
            c.V0 = 1U;//addiu V0, ZERO, $0001
            // S0 holds the address 0x8003C7DC so that it survives the first call. The pointer is
            // read again from memory for the second call rather than reused from V1. The old S0 is
            // not needed, since L_ApplyFlags reloads it.
            c.S0 = 2147745792U;//lui S0, $8004
            c.S0 = c.S0 - 14372U;//addiu S0, S0, $C7DC
            c.At = 2147942400U;//lui AT, $8007
            mem.WriteU16(c.At + 25350U, (ushort)c.V0);//sh V0, $6306(AT)
            c.V1 = mem.ReadU32(c.S0);//lw V1, $0000(S0)
            c.V0 = 2149056512U;//lui V0, $8018
            c.V0 = (uint)(c.V0 + 8732);//addiu V0, V0, $221C
            c.At = 2147942400U;//lui AT, $8007
            mem.WriteU32(c.At + 25380U, c.V0);//sw V0, $6324(AT)
            c.A0 = 1794U;//addiu A0, ZERO, $0702
            c.RA = 2149284744U;//jalr RA, V1
            Dispatcher.Call(c, m, c.V1);
            c.V0 = mem.ReadU32(c.S0);//lw V0, $0000(S0)
            c.A0 = 2106U;//addiu A0, ZERO, $083A
        L_CallSound:
            c.RA = 2149284760U;//jalr RA, V0
            Dispatcher.Call(c, m, c.V0);
        L_ApplyFlags:
            c.S0 = 2149384192U;//lui S0, $801D
            c.S0 = (uint)(c.S0 + 5720);//addiu S0, S0, $1658
            c.V0 = 33126U;//addiu V0, ZERO, $8166
            mem.WriteU16(c.S0, (ushort)c.V0);//sh V0, $0000(S0)
            c.V0 = 6U;//addiu V0, ZERO, $0006
            c.At = 2149384192U;//lui AT, $801D
            mem.WriteU16(c.At + 5628U, (ushort)c.V0);//sh V0, $15FC(AT)
            // Flags are tested in a fixed order: 0x8000, 0x2000, 0x0800, then 0x1000. Only the
            // first one set acts, and the rest are ignored.
            c.V0 = (uint)((uint)c.S1 & 32768U);//andi V0, S1, $8000
            if (c.V0 == 0)
            {
                c.A1 = 65536U;//lui A1, $0001
            }
            else
            {
                c.A1 = 65536U;//lui A1, $0001
                c.A1 = (uint)((uint)c.A1 | 8U);//ori A1, A1, $0008
                c.A0 = 2147942400U;//lui A0, $8007
                c.A0 = mem.ReadU32(c.A0 - 15432U);//lw A0, $C3B8(A0)
                c.A2 = 0U;//addu A2, ZERO, ZERO
                c.RA = 2149284820U;
                Dispatcher.Call(c, m, 2149301696U);
                c.A1 = 9U;//addiu A1, ZERO, $0009
                c.A0 = 2147942400U;//lui A0, $8007
                c.A0 = mem.ReadU32(c.A0 - 15432U);//lw A0, $C3B8(A0)
                c.A2 = 0U;//addu A2, ZERO, ZERO
                c.RA = 2149284840U;
                Dispatcher.Call(c, m, 2149301696U);
                c.A1 = 4390912U;//lui A1, $0043
                c.A1 = (uint)((uint)c.A1 | 33U);//ori A1, A1, $0021
                c.A0 = 2147942400U;//lui A0, $8007
                c.A0 = mem.ReadU32(c.A0 - 15432U);//lw A0, $C3B8(A0)
                c.A2 = 0U;//addu A2, ZERO, ZERO
                c.RA = 2149284864U;
                Dispatcher.Call(c, m, 2149301696U);
                c.V0 = 33120U;//addiu V0, ZERO, $8160
                mem.WriteU16(c.S0, (ushort)c.V0);//sh V0, $0000(S0)
                c.V0 = 16U;//addiu V0, ZERO, $0010
                c.At = 2149384192U;//lui AT, $801D
                mem.WriteU16(c.At + 5628U, (ushort)c.V0);//sh V0, $15FC(AT)
                goto L_Epilogue;
            }

            c.V0 = (uint)((uint)c.S1 & 8192U);//andi V0, S1, $2000
            if (c.V0 == 0) { c.A1 = 47U; }//addiu A1, ZERO, $002F
            else
            {
                c.A1 = 47U;//addiu A1, ZERO, $002F
                c.A0 = 2147942400U;//lui A0, $8007
                c.A0 = mem.ReadU32(c.A0 - 15432U);//lw A0, $C3B8(A0)
                c.A2 = 0U;//addu A2, ZERO, ZERO
                c.RA = 2149284920U;
                Dispatcher.Call(c, m, 2149301696U);
                c.V0 = 12U;//addiu V0, ZERO, $000C
                c.At = 2149384192U;//lui AT, $801D
                mem.WriteU16(c.At + 5628U, (ushort)c.V0);//sh V0, $15FC(AT)
                c.V0 = 33129U;//addiu V0, ZERO, $8169
                mem.WriteU16(c.S0, (ushort)c.V0);//sh V0, $0000(S0)
                goto L_Epilogue;
            }

            c.V0 = (uint)((uint)c.S1 & 2048U);//andi V0, S1, $0800
            if (c.V0 == 0) { c.A1 = 70U; }//addiu A1, ZERO, $0046
            else
            {
                c.A1 = 70U;//addiu A1, ZERO, $0046
                c.A0 = 2147942400U;//lui A0, $8007
                c.A0 = mem.ReadU32(c.A0 - 15432U);//lw A0, $C3B8(A0)
                c.A2 = 0U;//addu A2, ZERO, ZERO
                c.RA = 2149284972U;
                Dispatcher.Call(c, m, 2149301696U);
                c.A1 = 5636096U;//lui A1, $0056
                c.A1 = (uint)((uint)c.A1 | 33U);//ori A1, A1, $0021
                c.A0 = 2147942400U;//lui A0, $8007
                c.A0 = mem.ReadU32(c.A0 - 15432U);//lw A0, $C3B8(A0)
                c.A2 = 0U;//addu A2, ZERO, ZERO
                c.RA = 2149284996U;
                Dispatcher.Call(c, m, 2149301696U);
                c.V0 = 16U;//addiu V0, ZERO, $0010
                c.At = 2149384192U;//lui AT, $801D
                mem.WriteU16(c.At + 5628U, (ushort)c.V0);//sh V0, $15FC(AT)
                c.V0 = 33124U;//addiu V0, ZERO, $8164
                mem.WriteU16(c.S0, (ushort)c.V0);//sh V0, $0000(S0)
                goto L_Epilogue;
            }

            c.V0 = (uint)((uint)c.S1 & 4096U);//andi V0, S1, $1000
            if (c.V0 == 0) { c.A1 = 71U; }//addiu A1, ZERO, $0047
            else
            {
                c.A1 = 71U;//addiu A1, ZERO, $0047
                c.A0 = 2147942400U;//lui A0, $8007
                c.A0 = mem.ReadU32(c.A0 - 15432U);//lw A0, $C3B8(A0)
                c.A2 = 0U;//addu A2, ZERO, ZERO
                c.RA = 2149285048U;
                Dispatcher.Call(c, m, 2149301696U);
                c.A1 = 5701632U;//lui A1, $0057
                c.A1 = (uint)((uint)c.A1 | 33U);//ori A1, A1, $0021
                c.A0 = 2147942400U;//lui A0, $8007
                c.A0 = mem.ReadU32(c.A0 - 15432U);//lw A0, $C3B8(A0)
                c.A2 = 0U;//addu A2, ZERO, ZERO
                c.RA = 2149285072U;
                Dispatcher.Call(c, m, 2149301696U);
                c.V0 = 8U;//addiu V0, ZERO, $0008
                c.At = 2149384192U;//lui AT, $801D
                mem.WriteU16(c.At + 5628U, (ushort)c.V0);//sh V0, $15FC(AT)
                c.V0 = 33128U;//addiu V0, ZERO, $8168
                mem.WriteU16(c.S0, (ushort)c.V0);//sh V0, $0000(S0)
                goto L_Epilogue;
            }
            // 0xF840 covers 0x8000, 0x4000, 0x2000, 0x1000, 0x0800 and 0x0040. The branches above
            // have already ruled out four of these, so the call with A1 = 0x00530021 runs only
            // when 0x4000 and 0x0040 are also clear. Example: S1 = 0x0040 makes no call, while S1
            // = 0x0001 does.
            c.V0 = (uint)((uint)c.S1 & 63552U);//andi V0, S1, $F840
            if (c.V0 != 0) { c.A1 = 5439488U; goto L_Epilogue; }//lui A1, $0053
            else
            {
                c.A1 = 5439488U;//lui A1, $0053
                c.A0 = 2147942400U;//lui A0, $8007
                c.A0 = mem.ReadU32(c.A0 - 15432U);//lw A0, $C3B8(A0)
                c.A1 = (uint)((uint)c.A1 | 33U);//ori A1, A1, $0021
                c.A2 = 0U;//addu A2, ZERO, ZERO
                c.RA = 2149285128U;
                Dispatcher.Call(c, m, 2149301696U);
                goto L_Epilogue;
            }
        L_801B7D10:
            c.V0 = 2149384192U;//lui V0, $801D
            c.V0 = mem.ReadU32(c.V0 + 5656U);//lw V0, $1618(V0)
            // When bit 1 of the word at 0x801D1618 is set, the word at 0x800762E4 is raised to at
            // least 0xFFFF0000 using a signed compare. Example: -196608 becomes -65536, while
            // -32768 stays as it is.
            c.V0 = (uint)((uint)c.V0 & 2U);//andi V0, V0, $0002
            if (c.V0 == 0) { c.V1 = 4294901760U; }//lui V1, $FFFF
            else
            {
                c.V1 = 4294901760U;//lui V1, $FFFF
                c.A0 = 2147942400U;//lui A0, $8007
                c.A0 = (uint)(c.A0 + 25316);//addiu A0, A0, $62E4
                c.V0 = mem.ReadU32(c.A0);//lw V0, $0000(A0)
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);//slt V0, V0, V1
                if (c.V0 != 0) { mem.WriteU32(c.A0, c.V1); }
            }

            // A0 = 0x00020000 | 0x280 = 0x00020280 for BO6_RicCheckInput.
            c.A0 = 131072U;//lui A0, $0002
            c.A0 = (uint)((uint)c.A0 | 640U);//ori A0, A0, $0280
            c.RA = 2149285204U;
            BO6_RicCheckInput(c, m);
            goto L_Epilogue;
        L_801B7D5C:
            c.A0 = 8192U;//addiu A0, ZERO, $2000
            c.RA = 2149285220U;
            DecelerateX_bo6(c, m);
            c.V0 = 2149384192U;//lui V0, $801D
            c.V0 = mem.ReadU32(c.V0 + 5656U);//lw V0, $1618(V0)
            c.V0 = (uint)((uint)c.V0 & 1U);//andi V0, V0, $0001
            // BO6_RicSetFall runs when bit 0 of 0x801D1618 is clear, but the step does not end
            // there. The checks below still run and can reach BO6_RicSetStand as well.
            if (c.V0 == 0)
            {
                c.RA = 2149285252U;
                BO6_RicSetFall(c, m);
            }

            c.V0 = 2147942400U;//lui V0, $8007
            // This is a sign-extended load. Only a negative halfword at 0x8007632A goes on, and
            // zero or positive ends the step.
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 25386U);//lh V0, $632A(V0)
            if ((int)c.V0 >= 0) { goto L_Epilogue; }
            c.V0 = 2149384192U;//lui V0, $801D
            c.V0 = mem.ReadU16(c.V0 + 5748U);//lhu V0, $1674(V0)
            // The call to 0x801BA880 needs both a nonzero halfword at 0x801D1674 and a signed word
            // below 20 at 0x80097BA0. Otherwise BO6_RicSetStand gets the word at 0x800762E0 in A0.
            if (c.V0 != 0)
            {
                c.V0 = 2148073472U;//lui V0, $8009
                c.V0 = mem.ReadU32(c.V0 + 31648U);//lw V0, $7BA0(V0)
                c.V0 = (uint)((int)c.V0 < 20 ? 1 : 0);//slti V0, V0, $0014
                if (c.V0 != 0) { goto L_FallDispatch; }
            }

            c.A0 = 2147942400U;//lui A0, $8007
            c.A0 = mem.ReadU32(c.A0 + 25312U);//lw A0, $62E0(A0)
            c.RA = 2149285332U;
            BO6_RicSetStand(c, m);
            goto L_Epilogue;
        L_801B7DDC:
            c.A0 = 8192U;//addiu A0, ZERO, $2000
            c.RA = 2149285348U;
            DecelerateX_bo6(c, m);
            c.V0 = 2149384192U;//lui V0, $801D
            c.V0 = mem.ReadU32(c.V0 + 5656U);//lw V0, $1618(V0)
            c.V0 = (uint)((uint)c.V0 & 1U);//andi V0, V0, $0001
            if (c.V0 == 0)
            {
                c.RA = 2149285380U;
                BO6_RicSetFall(c, m);
            }

            c.V0 = 2147942400U;//lui V0, $8007
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 25386U);//lh V0, $632A(V0)
            if ((int)c.V0 >= 0) { goto L_Epilogue; }
            c.V0 = 2149384192U;//lui V0, $801D
            c.V0 = mem.ReadU16(c.V0 + 5748U);//lhu V0, $1674(V0)
            // This is the same test as in L_801B7D5C, but the fallback differs. It is
            // BO6_RicSetCrouch with A0 = 0 and the word at 0x800762E0 in A1, rather than
            // BO6_RicSetStand.
            if (c.V0 == 0) { goto L_Crouch; }
            c.V0 = 2148073472U;//lui V0, $8009
            c.V0 = mem.ReadU32(c.V0 + 31648U);//lw V0, $7BA0(V0)
            c.V0 = (uint)((int)c.V0 < 20 ? 1 : 0);//slti V0, V0, $0014
            if (c.V0 == 0) { goto L_Crouch; }
        L_FallDispatch:
            c.RA = 2149285452U;
            Dispatcher.Call(c, m, 2149296256U);
            goto L_Epilogue;
        L_Crouch:
            c.A1 = 2147942400U;//lui A1, $8007
            c.A1 = mem.ReadU32(c.A1 + 25312U);//lw A1, $62E0(A1)
            c.A0 = 0U;//addu A0, ZERO, ZERO
            c.RA = 2149285476U;
            BO6_RicSetCrouch(c, m);
        // Every path that returns normally restores the four saved registers and pops the 32-byte
        // frame here.
        L_Epilogue:
            c.RA = mem.ReadU32(c.SP + 28U);//lw RA, $001C(SP)
            c.S2 = mem.ReadU32(c.SP + 24U);//lw S2, $0018(SP)
            c.S1 = mem.ReadU32(c.SP + 20U);//lw S1, $0014(SP)
            c.S0 = mem.ReadU32(c.SP + 16U);//lw S0, $0010(SP)
            c.SP = (uint)(c.SP + 32U);//addiu SP, SP, $0020
        }

        //0x801B7A6C
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801B7A6C(CpuContext c, IMemory m)
        {
            // This method has no prologue of its own. Its epilogue reloads RA and S0 to S2 from
            // SP+16 to SP+28 and pops 32 bytes, so SP must already point at a 32-byte frame laid
            // out as BO6_RicStepHit builds it. S1 must hold the flag word and S2 the step value.
            // It repeats the L_801B7A6C path of that method and its flag cascade, and a change to
            // one copy does not reach the other.
            PSMemory mem = (PSMemory)m;
            c.V0 = (uint)((int)c.S2 - 1);//addiu V0, S2, $FFFF
            c.V0 = c.V0 << 16;//sll V0, V0, 16
            c.V1 = (uint)((int)c.V0 >> 16);//sra V1, V0, 16
            c.V0 = (uint)((uint)c.V1 < 5U ? 1 : 0);//sltiu V0, V1, $0005
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;//sll V0, V1, 2
            }
            else
            {
                c.V0 = c.V1 << 2;//sll V0, V1, 2
                c.At = 2149187584U;//lui AT, $801A
                c.At = (uint)((c.At + (int)c.V0) & 0xFFFFFFFF);//addu AT, AT, V0
                c.V0 = mem.ReadU32(c.At + 27652U);//lw V0, $6C04(AT)
                Dispatcher.Call(c, m, c.V0);
                return;
            }
            c.A0 = 4294836224U;//lui A0, $FFFE
            c.V0 = 4294705152U;//lui V0, $FFFC
            c.At = 2147942400U;//lui AT, $8007
            mem.WriteU32(c.At + 25316U, c.V0);//sw V0, $62E4(AT)
            c.A0 = (uint)((uint)c.A0 | 49152U);//ori A0, A0, $C000
            c.RA = 2149284532U;
            func_us_801B9ACC(c, m);
            c.A0 = 2105U;//addiu A0, ZERO, $0839
            c.V1 = 2147745792U;//lui V1, $8004
            c.V1 = mem.ReadU32(c.V1 - 14372U);//lw V1, $C7DC(V1)
            c.V0 = 1U;//addiu V0, ZERO, $0001
            c.At = 2147942400U;//lui AT, $8007
            mem.WriteU16(c.At + 25350U, (ushort)c.V0);//sh V0, $6306(AT)
            c.V0 = 2149056512U;//lui V0, $8018
            c.V0 = (uint)(c.V0 + 8732);//addiu V0, V0, $221C
            c.At = 2147942400U;//lui AT, $8007
            mem.WriteU32(c.At + 25380U, c.V0);//sw V0, $6324(AT)
            c.RA = 2149284580U;//jalr RA, V1
            Dispatcher.Call(c, m, c.V1);
            c.S0 = 2149384192U;//lui S0, $801D
            c.S0 = (uint)(c.S0 + 5720);//addiu S0, S0, $1658
            c.V0 = 33126U;//addiu V0, ZERO, $8166
            mem.WriteU16(c.S0, (ushort)c.V0);//sh V0, $0000(S0)
            c.V0 = 6U;//addiu V0, ZERO, $0006
            c.At = 2149384192U;//lui AT, $801D
            mem.WriteU16(c.At + 5628U, (ushort)c.V0);//sh V0, $15FC(AT)
            c.V0 = (uint)((uint)c.S1 & 32768U);//andi V0, S1, $8000
            if (c.V0 == 0)
            {
                c.A1 = 65536U;//lui A1, $0001
            }
            else
            {
                c.A1 = 65536U;//lui A1, $0001
                c.A1 = (uint)((uint)c.A1 | 8U);//ori A1, A1, $0008
                c.A0 = 2147942400U;//lui A0, $8007
                c.A0 = mem.ReadU32(c.A0 - 15432U);//lw A0, $C3B8(A0)
                c.A2 = 0U;//addu A2, ZERO, ZERO
                c.RA = 2149284820U;
                Dispatcher.Call(c, m, 2149301696U);
                c.A1 = 9U;//addiu A1, ZERO, $0009
                c.A0 = 2147942400U;//lui A0, $8007
                c.A0 = mem.ReadU32(c.A0 - 15432U);//lw A0, $C3B8(A0)
                c.A2 = 0U;//addu A2, ZERO, ZERO
                c.RA = 2149284840U;
                Dispatcher.Call(c, m, 2149301696U);
                c.A1 = 4390912U;//lui A1, $0043
                c.A1 = (uint)((uint)c.A1 | 33U);//ori A1, A1, $0021
                c.A0 = 2147942400U;//lui A0, $8007
                c.A0 = mem.ReadU32(c.A0 - 15432U);//lw A0, $C3B8(A0)
                c.A2 = 0U;//addu A2, ZERO, ZERO
                c.RA = 2149284864U;
                Dispatcher.Call(c, m, 2149301696U);
                c.V0 = 33120U;//addiu V0, ZERO, $8160
                mem.WriteU16(c.S0, (ushort)c.V0);//sh V0, $0000(S0)
                c.V0 = 16U;//addiu V0, ZERO, $0010
                c.At = 2149384192U;//lui AT, $801D
                mem.WriteU16(c.At + 5628U, (ushort)c.V0);//sh V0, $15FC(AT)
                goto L_Epilogue;
            }

            c.V0 = (uint)((uint)c.S1 & 8192U);//andi V0, S1, $2000
            if (c.V0 == 0) { c.A1 = 47U; }//addiu A1, ZERO, $002F
            else
            {
                c.A1 = 47U;//addiu A1, ZERO, $002F
                c.A0 = 2147942400U;//lui A0, $8007
                c.A0 = mem.ReadU32(c.A0 - 15432U);//lw A0, $C3B8(A0)
                c.A2 = 0U;//addu A2, ZERO, ZERO
                c.RA = 2149284920U;
                Dispatcher.Call(c, m, 2149301696U);
                c.V0 = 12U;//addiu V0, ZERO, $000C
                c.At = 2149384192U;//lui AT, $801D
                mem.WriteU16(c.At + 5628U, (ushort)c.V0);//sh V0, $15FC(AT)
                c.V0 = 33129U;//addiu V0, ZERO, $8169
                mem.WriteU16(c.S0, (ushort)c.V0);//sh V0, $0000(S0)
                goto L_Epilogue;
            }

            c.V0 = (uint)((uint)c.S1 & 2048U);//andi V0, S1, $0800
            if (c.V0 == 0) { c.A1 = 70U; }//addiu A1, ZERO, $0046
            else
            {
                c.A1 = 70U;//addiu A1, ZERO, $0046
                c.A0 = 2147942400U;//lui A0, $8007
                c.A0 = mem.ReadU32(c.A0 - 15432U);//lw A0, $C3B8(A0)
                c.A2 = 0U;//addu A2, ZERO, ZERO
                c.RA = 2149284972U;
                Dispatcher.Call(c, m, 2149301696U);
                c.A1 = 5636096U;//lui A1, $0056
                c.A1 = (uint)((uint)c.A1 | 33U);//ori A1, A1, $0021
                c.A0 = 2147942400U;//lui A0, $8007
                c.A0 = mem.ReadU32(c.A0 - 15432U);//lw A0, $C3B8(A0)
                c.A2 = 0U;//addu A2, ZERO, ZERO
                c.RA = 2149284996U;
                Dispatcher.Call(c, m, 2149301696U);
                c.V0 = 16U;//addiu V0, ZERO, $0010
                c.At = 2149384192U;//lui AT, $801D
                mem.WriteU16(c.At + 5628U, (ushort)c.V0);//sh V0, $15FC(AT)
                c.V0 = 33124U;//addiu V0, ZERO, $8164
                mem.WriteU16(c.S0, (ushort)c.V0);//sh V0, $0000(S0)
                goto L_Epilogue;
            }

            c.V0 = (uint)((uint)c.S1 & 4096U);//andi V0, S1, $1000
            if (c.V0 == 0) { c.A1 = 71U; }//addiu A1, ZERO, $0047
            else
            {
                c.A1 = 71U;//addiu A1, ZERO, $0047
                c.A0 = 2147942400U;//lui A0, $8007
                c.A0 = mem.ReadU32(c.A0 - 15432U);//lw A0, $C3B8(A0)
                c.A2 = 0U;//addu A2, ZERO, ZERO
                c.RA = 2149285048U;
                Dispatcher.Call(c, m, 2149301696U);
                c.A1 = 5701632U;//lui A1, $0057
                c.A1 = (uint)((uint)c.A1 | 33U);//ori A1, A1, $0021
                c.A0 = 2147942400U;//lui A0, $8007
                c.A0 = mem.ReadU32(c.A0 - 15432U);//lw A0, $C3B8(A0)
                c.A2 = 0U;//addu A2, ZERO, ZERO
                c.RA = 2149285072U;
                Dispatcher.Call(c, m, 2149301696U);
                c.V0 = 8U;//addiu V0, ZERO, $0008
                c.At = 2149384192U;//lui AT, $801D
                mem.WriteU16(c.At + 5628U, (ushort)c.V0);//sh V0, $15FC(AT)
                c.V0 = 33128U;//addiu V0, ZERO, $8168
                mem.WriteU16(c.S0, (ushort)c.V0);//sh V0, $0000(S0)
                goto L_Epilogue;
            }
            c.V0 = (uint)((uint)c.S1 & 63552U);//andi V0, S1, $F840
            if (c.V0 != 0) { c.A1 = 5439488U; goto L_Epilogue; }//lui A1, $0053
            else
            {
                c.A1 = 5439488U;//lui A1, $0053
                c.A0 = 2147942400U;//lui A0, $8007
                c.A0 = mem.ReadU32(c.A0 - 15432U);//lw A0, $C3B8(A0)
                c.A1 = (uint)((uint)c.A1 | 33U);//ori A1, A1, $0021
                c.A2 = 0U;//addu A2, ZERO, ZERO
                c.RA = 2149285128U;
                Dispatcher.Call(c, m, 2149301696U);
                goto L_Epilogue;
            }
        L_Epilogue:
            c.RA = mem.ReadU32(c.SP + 28U);//lw RA, $001C(SP)
            c.S2 = mem.ReadU32(c.SP + 24U);//lw S2, $0018(SP)
            c.S1 = mem.ReadU32(c.SP + 20U);//lw S1, $0014(SP)
            c.S0 = mem.ReadU32(c.SP + 16U);//lw S0, $0010(SP)
            c.SP = (uint)(c.SP + 32U);//addiu SP, SP, $0020
        }
    }
}
