/*
 * Reads one data byte from a 172-byte record and acts on it according to a control number, and can
 * write one value into every attribute record that an item lists. _SsSetControlChange and
 * _SsContModulation find the record the same way: a 32-bit pointer is taken from a table indexed
 * by the first argument, and 172 times the second argument is added to it. Both methods end by
 * calling _SsReadDeltaValue and storing its result at record offset 136. _SsSetControlChange takes
 * its value from the byte that the record's word at offset 4 points to, and advances that word. It
 * then branches on the control number to volume, damper, reverb or parameter helpers. The two
 * func_ methods run the body of _SsContModulation from later points, so the caller must already
 * have lowered SP by 112 and loaded the registers that body reads.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_main
    {
        /// <summary>
        /// The first argument is in A0, the record index in A1 and the control number in A2, of
        /// which only the low 8 bits are used. S0 to S6 and RA are saved in a 56-byte frame. For
        /// numbers 0 to 121 the code jumps through a table; from 122 up it only reads the next
        /// delta. The volume, damper, reverb-depth and no-action paths store the next delta at
        /// offset 136. The paths that hand the value to _SsContDataEntry, _SsContPortamento, the
        /// RPN/NRPN helpers or _SsContResetAll return without reading one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _SsSetControlChange(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // Reserves the frame. The registers saved at SP+24 to SP+52 are reloaded at
            // L_8001E528.
            c.SP = c.SP - 56;
            // A left shift by 16 followed by an arithmetic right shift by 14 sign-extends the low
            // 16 bits of A0 and multiplies them by 4, giving a byte offset into a table of words.
            // A0 = 3 gives 12, and A0 = 0xFFFF gives -4.
            c.A3 = c.A0 << 16;
            c.A3 = (uint)((int)c.A3 >> 14);
            c.V1 = c.A1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            // Builds 172 times V1 with shifts and subtractions through 3V, 12V, 11V, 44V, 43V and
            // 172V. For V1 = 2 the steps give 6, 24, 22, 88, 86 and 344, so the record starts 344
            // bytes past the table pointer.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            mem.WriteU32(c.SP + 40, c.S4);
            // S4 keeps the unscaled first argument, because the handlers sign-extend it again when
            // they set up their arguments.
            c.S4 = c.A0;
            mem.WriteU32(c.SP + 28, c.S1);
            mem.WriteU32(c.SP + 52, c.RA);
            mem.WriteU32(c.SP + 48, c.S6);
            mem.WriteU32(c.SP + 44, c.S5);
            mem.WriteU32(c.SP + 36, c.S3);
            mem.WriteU32(c.SP + 32, c.S2);
            mem.WriteU32(c.SP + 24, c.S0);
            // Base of the pointer table. The word read at this base plus the scaled first argument
            // plus 31900 is the start of the records for that first argument.
            c.At = unchecked((uint)(-2146893824));
            c.At = c.At + c.A3;
            c.V1 = mem.ReadU32(c.At + 31900);
            c.A2 = c.A2 & 255;
            c.S5 = c.V0 + c.V1;
            // The word at record offset 4 is a byte cursor. The byte it pointed to becomes the
            // control value in S6, and the cursor is stored back one higher, so each call consumes
            // exactly one byte. The byte at offset 18, kept in T0, indexes the per-slot arrays at
            // offsets 23, 44 and 78.
            c.V1 = mem.ReadU32(c.S5 + 4);
            c.T0 = mem.ReadU8(c.S5 + 18);
            c.V0 = c.V1 + 1;
            mem.WriteU32(c.S5 + 4, c.V0);
            c.V0 = c.A2 < 122 ? 1U : 0U;
            c.S6 = mem.ReadU8(c.V1);
            // The unsigned compare above sends control numbers 122 and above past the table, to
            // the delta read alone.
            if (c.V0 == 0)
            {
                // S1 is set on both branches, so the shared tail can sign-extend the index for
                // _SsReadDeltaValue.
                c.S1 = c.A1;
            }
            else
            {
                c.S1 = c.A1;
                // Loads the handler address from a table of 4-byte entries. Control number 7 reads
                // the word at table offset 2656 + 28.
                c.V0 = c.A2 << 2;
                c.At = unchecked((uint)(-2147418112));
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 2656);
                // Each listed address jumps to its label. The last five lead to the code from
                // L_8001EA54 on, which edits an attribute record in the stack area.
                switch (c.V0)
                {
                    case 2147606060: goto L_8001E078;
                    case 2147606084: goto L_8001E09C;
                    case 2147606116: goto L_8001E0E0;
                    case 2147606196: goto L_8001E120;
                    case 2147606272: goto L_8001E1A8;
                    case 2147606364: goto L_8001E230;
                    case 2147606408: goto L_8001E288;
                    case 2147606440: goto L_8001E2A8;
                    case 2147606460: goto L_8001E2B4;
                    case 2147606492: goto L_8001E2F4;
                    case 2147606524: goto L_8001E334;
                    case 2147606556: goto L_8001E374;
                    case 2147606588: goto L_8001E3B4;
                    case 2147606616: goto L_8001E3D4;
                    case 2147610324:
                        goto L_8001EA54;
                    case 2147610332:
                        goto L_8001EA68;
                    case 2147610444:
                        goto L_8001EA84;
                    case 2147610452:
                        goto L_8001EA98;
                    case 2147610496:
                        goto L_8001EAB0;
                }
                // A table word that is not listed goes to Dispatcher.Call, and this method returns
                // straight after it.
                Dispatcher.Call(c, m, c.V0); return;
                // Stores the control value as the halfword at offset 76, which the volume paths
                // below pass on as the first argument to SpuVmSetVol and SpuVmSetProgVol. It then
                // reads the next delta.
                L_8001E078:
                c.A0 = c.S4 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A1 = c.S1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                mem.WriteU16(c.S5 + 76, (ushort)c.S6);
                goto L_8001E408;
                // Passes the first argument, the record index and the value to _SsContDataEntry,
                // and returns without reading a delta.
                L_8001E09C:
                c.A0 = c.S4 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A1 = c.S1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.A2 = c.S6;
                c.RA = 2147606108;
                _SsContDataEntry(c, m);
                goto L_8001E528;
                // Calls SpuVmSetVol with a packed key, the halfword at 76, the slot byte at 44+T0,
                // the new value as fourth argument, and the stored byte at 23+T0 as a stack
                // argument at SP+16. The key has the index shifted left 8 and the first argument
                // in the low bits: index 1 with first argument 5 gives 0x105.
                L_8001E0E0:
                c.S2 = c.S1 << 16;
                c.S2 = (uint)((int)c.S2 >> 16);
                c.A0 = c.S2 << 8;
                c.S1 = c.S4 << 16;
                c.S1 = (uint)((int)c.S1 >> 16);
                c.A0 = c.A0 | c.S1;
                c.S0 = c.T0;
                c.V0 = c.S5 + c.S0;
                c.A1 = (uint)(short)mem.ReadU16(c.S5 + 76);
                c.A2 = mem.ReadU8(c.V0 + 44);
                c.V0 = mem.ReadU8(c.V0 + 23);
                c.A3 = c.S6;
                mem.WriteU32(c.SP + 16, c.V0);
                c.RA = 2147606172;
                SpuVmSetVol(c, m);
                // Puts the already sign-extended first argument and index back in A0 and A1,
                // because L_8001E408 skips the sign-extension step.
                c.A0 = c.S1;
                c.A1 = c.S2;
                // The array at 78 holds halfwords, so the slot index is doubled: T0 = 3 writes
                // offset 84. Later volume calls pass this stored value on.
                c.S0 = c.S0 << 1;
                c.S0 = c.S0 + c.S5;
                mem.WriteU16(c.S0 + 78, (ushort)c.S6);
                goto L_8001E408;
                // Makes the same SpuVmSetVol call, but passes the stored halfword at 78 + 2*T0 as
                // fourth argument and the new value as the stack argument. The new value then
                // replaces the byte at 23+T0.
                L_8001E120:
                c.S1 = c.S1 << 16;
                c.S1 = (uint)((int)c.S1 >> 16);
                c.A0 = c.S1 << 8;
                c.S0 = c.S4 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.V0 = c.T0;
                c.S2 = c.S5 + c.V0;
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.S5;
                c.A1 = (uint)(short)mem.ReadU16(c.S5 + 76);
                c.A2 = mem.ReadU8(c.S2 + 44);
                c.A3 = (uint)(short)mem.ReadU16(c.V0 + 78);
                c.A0 = c.A0 | c.S0;
                mem.WriteU32(c.SP + 16, c.S6);
                c.RA = 2147606256;
                SpuVmSetVol(c, m);
                c.A0 = c.S0;
                c.A1 = c.S1;
                mem.WriteU8(c.S2 + 23, (byte)c.S6);
                goto L_8001E408;
                // Passes the value to SpuVmSetProgVol with the halfword at 76 and the slot byte at
                // 44+T0. It then applies SpuVmSetVol again using the stored values at 78 + 2*T0
                // and 23+T0, and updates neither array.
                L_8001E1A8:
                c.S0 = c.T0;
                c.S3 = c.S5 + c.S0;
                c.A0 = (uint)(short)mem.ReadU16(c.S5 + 76);
                c.A1 = mem.ReadU8(c.S3 + 44);
                c.A2 = c.S6;
                c.RA = 2147606296;
                SpuVmSetProgVol(c, m);
                c.S2 = c.S1 << 16;
                c.S2 = (uint)((int)c.S2 >> 16);
                c.A0 = c.S2 << 8;
                c.S1 = c.S4 << 16;
                c.S1 = (uint)((int)c.S1 >> 16);
                c.S0 = c.S0 << 1;
                c.S0 = c.S0 + c.S5;
                c.A1 = (uint)(short)mem.ReadU16(c.S5 + 76);
                c.A2 = mem.ReadU8(c.S3 + 44);
                c.A3 = (uint)(short)mem.ReadU16(c.S0 + 78);
                c.V0 = mem.ReadU8(c.S3 + 23);
                c.A0 = c.A0 | c.S1;
                mem.WriteU32(c.SP + 16, c.V0);
                c.RA = 2147606352;
                SpuVmSetVol(c, m);
                c.A0 = c.S1;
                c.A1 = c.S2;
                goto L_8001E408;
                // Values 0 to 63 call SpuVmDamperOff, and 64 to 255 call SpuVmDamperOn. No
                // arguments are set up first, so A0 and A1 still hold this method's own first two
                // arguments. Both branches then read the delta.
                L_8001E230:
                c.V0 = c.S6 < 64 ? 1U : 0U;
                if (c.V0 != 0)
                {
                    c.RA = 2147606384;
                    SpuVmDamperOff(c, m);
                    c.A0 = c.S4 << 16;
                    goto L_8001E3F0;
                }
                c.RA = 2147606400;
                SpuVmDamperOn(c, m);
                c.A0 = c.S4 << 16;
                goto L_8001E3F0;
                // Passes the first argument, the index and the value to _SsContPortamento, and
                // returns without reading a delta.
                L_8001E288:
                c.A0 = c.S4 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A1 = c.S1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.A2 = c.S6;
                c.RA = 2147606432;
                _SsContPortamento(c, m);
                goto L_8001E528;
                // Passes the value as both arguments of SsUtSetReverbDepth, then reads the next
                // delta.
                L_8001E2A8:
                c.A0 = c.S6;
                c.A1 = c.A0;
                c.RA = 2147606452;
                SsUtSetReverbDepth(c, m);
                c.A0 = c.S4 << 16;
                goto L_8001E3F0;
                // This handler and the next three pass the first argument, the index and the value
                // to one parameter helper each, and return without reading a delta.
                L_8001E2B4:
                c.A0 = c.S4 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A1 = c.S1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.A2 = c.S6;
                c.RA = 2147606484;
                _SsContNrpn1(c, m);
                goto L_8001E528;
                L_8001E2F4:
                c.A0 = c.S4 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A1 = c.S1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.A2 = c.S6;
                c.RA = 2147606516;
                _SsContNrpn2(c, m);
                goto L_8001E528;
                L_8001E334:
                c.A0 = c.S4 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A1 = c.S1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.A2 = c.S6;
                c.RA = 2147606548;
                _SsContRpn1(c, m);
                goto L_8001E528;
                L_8001E374:
                c.A0 = c.S4 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A1 = c.S1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.A2 = c.S6;
                c.RA = 2147606580;
                _SsContRpn2(c, m);
                goto L_8001E528;
                // _SsContResetAll gets only the first argument and the index. The value byte is
                // consumed but not passed on.
                L_8001E3B4:
                c.A0 = c.S4 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A1 = c.S1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2147606608;
                _SsContResetAll(c, m);
                goto L_8001E528;
            }
            // Reached for control numbers 122 and above and from the table. Only the delta is
            // read.
            L_8001E3D4:
            c.A0 = c.S4 << 16;
            // Entry for the damper and reverb-depth handlers, which have already placed S4 shifted
            // left 16 in A0.
            L_8001E3F0:
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.S1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            // Entry for handlers whose A0 and A1 are already sign-extended. The returned delta is
            // stored at record offset 136.
            L_8001E408:
            c.RA = 2147606640;
            _SsReadDeltaValue(c, m);
            mem.WriteU32(c.S5 + 136, c.V0);
            // Shared exit: reloads every register saved on entry and releases the 56-byte frame.
            L_8001E528:
            c.RA = mem.ReadU32(c.SP + 52);
            c.S6 = mem.ReadU32(c.SP + 48);
            c.S5 = mem.ReadU32(c.SP + 44);
            c.S4 = mem.ReadU32(c.SP + 40);
            c.S3 = mem.ReadU32(c.SP + 36);
            c.S2 = mem.ReadU32(c.SP + 32);
            c.S1 = mem.ReadU32(c.SP + 28);
            c.S0 = mem.ReadU32(c.SP + 24);
            c.SP = c.SP + 56;
            return;
            // The labels from here on take their first three arguments from S2, S4 and S5 and edit
            // a record at SP+60. That record has byte fields at offsets 0, 1, 6, 7, 9 and 10 and
            // halfwords at 16 and 18. Each path writes the record back with SsUtSetVagAtr and ends
            // by calling func_8001F0DC. This path stores the low byte of S1 at offset 0.
            L_8001EA54:
            mem.WriteU8(c.SP + 60, (byte)c.S1);
            goto L_8001EABC;
            // Stores the low byte of S1 at record offset 1 and writes the record back, then acts
            // on that byte. A byte of 0 calls SsUtReverbOff, 4 calls SsUtReverbOn, and 1, 2, 3 or
            // 5 and up do nothing more.
            L_8001EA68:
            mem.WriteU8(c.SP + 61, (byte)c.S1);
            c.A0 = c.S2 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.S4 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.S5 << 16;
            c.A2 = (uint)((int)c.A2 >> 16);
            c.A3 = c.SP + 60;
            c.RA = 2147610368;
            SsUtSetVagAtr(c, m);
            c.A0 = c.S1 & 255;
            if (c.A0 != 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.RA = 2147610388;
                SsUtReverbOff(c, m);
                func_8001F0DC(c, m);
                return;
            }
            // V0 is loaded with the next compare value before each test, so the chain checks 1, 2,
            // 3 and finally 4.
            if (c.A0 == c.V0)
            {
                c.V0 = 2;
                func_8001F0DC(c, m);
                return;
            }
            c.V0 = 2;
            if (c.A0 == c.V0)
            {
                c.V0 = 3;
                func_8001F0DC(c, m);
                return;
            }
            c.V0 = 3;
            if (c.A0 == c.V0)
            {
                c.V0 = 4;
                func_8001F0DC(c, m);
                return;
            }
            c.V0 = 4;
            if (c.A0 != c.V0)
            {
                func_8001F0DC(c, m);
                return;
            }
            c.RA = 2147610436;
            SsUtReverbOn(c, m);
            func_8001F0DC(c, m);
            return;
            // Stores the low byte of S1 at record offset 6 and joins the shared write-back.
            L_8001EA84:
            mem.WriteU8(c.SP + 66, (byte)c.S1);
            goto L_8001EABC;
            // Stores the low byte of S1 at record offset 7 and falls into the shared write-back.
            L_8001EA98:
            mem.WriteU8(c.SP + 67, (byte)c.S1);
            L_8001EABC:
            c.A0 = c.S2 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.S4 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.S5 << 16;
            c.A2 = (uint)((int)c.A2 >> 16);
            c.A3 = c.SP + 60;
            c.RA = 2147610488;
            SsUtSetVagAtr(c, m);
            func_8001F0DC(c, m);
            return;
            // Passes the halfwords at record offsets 16 and 18, with the address SP+92, to
            // _SsUtResolveADSR. It then edits one field of the nine-halfword block at SP+92,
            // chosen by S3. Last, _SsUtBuildADSR gets SP+92 and the addresses of those two
            // halfwords.
            L_8001EAB0:
            c.A0 = mem.ReadU16(c.SP + 76);
            c.A1 = mem.ReadU16(c.SP + 78);
            c.A2 = c.SP + 92;
            c.RA = 2147610512;
            _SsUtResolveADSR(c, m);
            // The selector is S3 - 4, sign-extended. The unsigned compare lets through only 0 to
            // 10, that is S3 from 4 to 14. S3 = 3 gives -1, read as 0xFFFFFFFF, so it skips the
            // edit and goes straight to the rebuild.
            c.V0 = c.S3 - 4;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V1 < 11 ? 1U : 0U;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L_8001EB3C;
            }
            // Loads the handler from a second table at offset 3240. S3 = 6 reads entry 2, at
            // offset 3248.
            c.V0 = c.V1 << 2;
            c.At = unchecked((uint)(-2147418112));
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 3240);
            switch (c.V0)
            {
                case 2147610560: goto L_8001EB28;
                case 2147610572: goto L_8001EB48;
                case 2147610588: goto L_8001EB64;
                case 2147610596: goto L_8001EB6C;
                case 2147610604: goto L_8001EB7C;
                case 2147610616: goto L_8001EB84;
                case 2147610632: goto L_8001EB98;
                case 2147610644: goto L_8001EBA0;
                case 2147610660: goto L_8001EBB4;
                case 2147610712: goto L_8001EC0C;
                case 2147610720:
                    goto L_8001EC14;
            }
            // A table word that is not listed goes to Dispatcher.Call, and the method returns
            // straight after it.
            Dispatcher.Call(c, m, c.V0); return;
            // These handlers come in pairs: one stores the value with a companion halfword of 0,
            // the other with 1. This pair sets the halfword at 92, with its companion at 102.
            L_8001EB28:
            mem.WriteU16(c.SP + 102, (ushort)0);
            mem.WriteU16(c.SP + 92, (ushort)c.S1);
            goto L_8001EB3C;
            L_8001EB48:
            c.V0 = 1;
            mem.WriteU16(c.SP + 102, (ushort)c.V0);
            mem.WriteU16(c.SP + 92, (ushort)c.S1);
            goto L_8001EB3C;
            // A single field with no companion: the halfword at 94 here, and at 96 in the next
            // handler.
            L_8001EB64:
            mem.WriteU16(c.SP + 94, (ushort)c.S1);
            goto L_8001EB3C;
            L_8001EB6C:
            mem.WriteU16(c.SP + 96, (ushort)c.S1);
            goto L_8001EB3C;
            // This pair sets the halfword at 98, with its companion at 104.
            L_8001EB7C:
            mem.WriteU16(c.SP + 104, (ushort)0);
            mem.WriteU16(c.SP + 98, (ushort)c.S1);
            goto L_8001EB3C;
            L_8001EB84:
            c.V0 = 1;
            mem.WriteU16(c.SP + 104, (ushort)c.V0);
            mem.WriteU16(c.SP + 98, (ushort)c.S1);
            goto L_8001EB3C;
            // This pair sets the halfword at 100, with its companion at 106.
            L_8001EB98:
            mem.WriteU16(c.SP + 106, (ushort)0);
            mem.WriteU16(c.SP + 100, (ushort)c.S1);
            goto L_8001EB3C;
            L_8001EBA0:
            c.V0 = 1;
            mem.WriteU16(c.SP + 106, (ushort)c.V0);
            mem.WriteU16(c.SP + 100, (ushort)c.S1);
            goto L_8001EB3C;
            // Turns the value into a 0 or 1 at SP+108. A low byte of 1 to 63 writes 0, a value of
            // 64 to 127 writes 1, and 0 or 128 and up leave it unchanged. For S1 = 32 it writes 0.
            // For 100, 100 - 64 = 36 is below 64, so it writes 1. For 200 the difference is 136,
            // and nothing is written.
            L_8001EBB4:
            c.V0 = c.S1 & 255;
            if (c.V0 == 0)
            {
                c.V0 = c.V0 < 64 ? 1U : 0U;
                goto L_8001EBC8;
            }
            c.V0 = c.V0 < 64 ? 1U : 0U;
            if (c.V0 == 0)
            {
                c.V0 = c.S1 - 64;
                goto L_8001EBD0;
            }
            c.V0 = c.S1 - 64;
            mem.WriteU16(c.SP + 108, (ushort)0);
            goto L_8001EB3C;
            L_8001EBC8:
            c.V0 = c.S1 - 64;
            L_8001EBD0:
            c.V0 = c.V0 < 64 ? 1U : 0U;
            if (c.V0 == 0)
            {
                c.V0 = 1;
                goto L_8001EB3C;
            }
            c.V0 = 1;
            mem.WriteU16(c.SP + 108, (ushort)c.V0);
            goto L_8001EB3C;
            // The bytes at record offsets 9 and 10 are set directly, but they still go through the
            // rebuild, so the halfwords at 16 and 18 are rewritten from the SP+92 block.
            L_8001EC0C:
            mem.WriteU8(c.SP + 69, (byte)c.S1);
            goto L_8001EB3C;
            L_8001EC14:
            mem.WriteU8(c.SP + 70, (byte)c.S1);
            // Rebuilds the two halfwords from the SP+92 block, then writes the whole record back.
            // S0 holds the record address across the _SsUtBuildADSR call.
            L_8001EB3C:
            c.A0 = c.SP + 92;
            c.A1 = c.SP + 76;
            c.A2 = c.SP + 78;
            c.S0 = c.SP + 60;
            c.RA = 2147610744;
            _SsUtBuildADSR(c, m);
            c.A0 = c.S2 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.S4 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.S5 << 16;
            c.A2 = (uint)((int)c.A2 >> 16);
            c.A3 = c.S0;
            c.RA = 2147610776;
            SsUtSetVagAtr(c, m);
            func_8001F0DC(c, m);
            return;
        }

        /// <summary>
        /// Writes the third argument into the byte at offset 8 of every VAG attribute record that
        /// the selected item lists, then reads the next delta. The record is found as in
        /// _SsSetControlChange. The halfword at offset 76 and the slot byte at 44 plus the byte at
        /// 18 are passed to both SsUtGetProgAtr and SsUtGetVagAtr.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void _SsContModulation(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // Reserves a 112-byte frame. S7 is saved first because the value overwrites it at
            // once.
            c.SP = c.SP - 112;
            c.A3 = c.A0;
            c.T0 = c.A1;
            mem.WriteU32(c.SP + 100, c.S7);
            c.S7 = c.A2;
            // SP+16 is the buffer that SsUtGetProgAtr fills. Its first byte is the loop count.
            c.A2 = c.SP + 16;
            // Same scaled first argument and 172-byte stride as in _SsSetControlChange.
            c.A0 = c.A3 << 16;
            c.A0 = (uint)((int)c.A0 >> 14);
            c.V1 = c.T0 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            mem.WriteU32(c.SP + 104, c.RA);
            mem.WriteU32(c.SP + 96, c.S6);
            mem.WriteU32(c.SP + 92, c.S5);
            mem.WriteU32(c.SP + 88, c.S4);
            mem.WriteU32(c.SP + 84, c.S3);
            mem.WriteU32(c.SP + 80, c.S2);
            mem.WriteU32(c.SP + 76, c.S1);
            mem.WriteU32(c.SP + 72, c.S0);
            c.At = unchecked((uint)(-2146893824));
            c.At = c.At + c.A0;
            c.V1 = mem.ReadU32(c.At + 31900);
            c.S5 = c.A3;
            c.S2 = c.V0 + c.V1;
            c.V0 = mem.ReadU8(c.S2 + 18);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 76);
            c.S0 = c.S2 + c.V0;
            c.A1 = mem.ReadU8(c.S0 + 44);
            c.S6 = c.T0;
            c.RA = 2147606832;
            SsUtGetProgAtr(c, m);
            c.V0 = mem.ReadU8(c.SP + 16);
            // A count of 0 skips the loop. A byte read is never negative, so this signed test only
            // catches zero.
            if ((int)c.V0 <= 0)
            {
                c.S1 = 0;
            }
            else
            {
                c.S1 = 0;
                c.S4 = c.S0;
                c.S3 = c.SP + 32;
                // S1 is the loop index. S0 holds it shifted left 16, so the top of the loop can
                // sign-extend it for use as the third argument. With a count of 3 the loop runs
                // for indexes 0, 1 and 2.
                c.S0 = c.S1 << 16;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A2 = c.S0;
                    // Offsets 76 and 44 are read from memory again on every pass.
                    c.A0 = (uint)(short)mem.ReadU16(c.S2 + 76);
                    c.A1 = mem.ReadU8(c.S4 + 44);
                    c.A3 = c.S3;
                    c.RA = 2147606884;
                    SsUtGetVagAtr(c, m);
                    c.A2 = c.S0;
                    // Only offset 8 of the record at SP+32 is changed. The rest is what
                    // SsUtGetVagAtr left there, and it is written back unchanged.
                    mem.WriteU8(c.SP + 40, (byte)c.S7);
                    c.A0 = (uint)(short)mem.ReadU16(c.S2 + 76);
                    c.A1 = mem.ReadU8(c.S4 + 44);
                    c.A3 = c.S3;
                    c.RA = 2147606908;
                    SsUtSetVagAtr(c, m);
                    // The count is read again from SP+16 on each pass and compared as a signed
                    // number.
                    c.V0 = mem.ReadU8(c.SP + 16);
                    c.S1 = c.S1 + 1;
                    c.V0 = (int)c.S1 < (int)c.V0 ? 1U : 0U;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S0 = c.S1 << 16;
                }
                c.S0 = c.S1 << 16;
            }
            // The delta read uses the original first argument and index, which S5 and S6 kept.
            c.A0 = c.S5 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.S6 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2147606948;
            _SsReadDeltaValue(c, m);
            mem.WriteU32(c.S2 + 136, c.V0);
            // Reloads S0 to S7 and RA, and releases the 112-byte frame.
            c.RA = mem.ReadU32(c.SP + 104);
            c.S7 = mem.ReadU32(c.SP + 100);
            c.S6 = mem.ReadU32(c.SP + 96);
            c.S5 = mem.ReadU32(c.SP + 92);
            c.S4 = mem.ReadU32(c.SP + 88);
            c.S3 = mem.ReadU32(c.SP + 84);
            c.S2 = mem.ReadU32(c.SP + 80);
            c.S1 = mem.ReadU32(c.SP + 76);
            c.S0 = mem.ReadU32(c.SP + 72);
            c.SP = c.SP + 112;
            return;
        }

        /// <summary>
        /// Runs the body of _SsContModulation from the stride computation on, with no prologue. On
        /// entry V1 must hold the sign-extended index, A0 the first argument already scaled by 4,
        /// A3 and T0 the raw first argument and index, A2 the address SP+16, and S7 the value. SP
        /// must already be lowered by 112 with the caller's S7 at SP+100, because the exit reloads
        /// S7 from there and adds 112 back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8001E0C8(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // Builds 172 times V1 from scratch. V1 = 1 gives 172.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            mem.WriteU32(c.SP + 104, c.RA);
            mem.WriteU32(c.SP + 96, c.S6);
            mem.WriteU32(c.SP + 92, c.S5);
            mem.WriteU32(c.SP + 88, c.S4);
            mem.WriteU32(c.SP + 84, c.S3);
            mem.WriteU32(c.SP + 80, c.S2);
            mem.WriteU32(c.SP + 76, c.S1);
            mem.WriteU32(c.SP + 72, c.S0);
            c.At = unchecked((uint)(-2146893824));
            c.At = c.At + c.A0;
            c.V1 = mem.ReadU32(c.At + 31900);
            c.S5 = c.A3;
            c.S2 = c.V0 + c.V1;
            c.V0 = mem.ReadU8(c.S2 + 18);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 76);
            c.S0 = c.S2 + c.V0;
            c.A1 = mem.ReadU8(c.S0 + 44);
            c.S6 = c.T0;
            c.RA = 2147606832;
            SsUtGetProgAtr(c, m);
            // From here the code matches _SsContModulation: read the count, write offset 8 of each
            // attribute record, then store the next delta at offset 136.
            c.V0 = mem.ReadU8(c.SP + 16);
            if ((int)c.V0 <= 0)
            {
                c.S1 = 0;
            }
            else
            {
                c.S1 = 0;
                c.S4 = c.S0;
                c.S3 = c.SP + 32;
                c.S0 = c.S1 << 16;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A2 = c.S0;
                    c.A0 = (uint)(short)mem.ReadU16(c.S2 + 76);
                    c.A1 = mem.ReadU8(c.S4 + 44);
                    c.A3 = c.S3;
                    c.RA = 2147606884;
                    SsUtGetVagAtr(c, m);
                    c.A2 = c.S0;
                    mem.WriteU8(c.SP + 40, (byte)c.S7);
                    c.A0 = (uint)(short)mem.ReadU16(c.S2 + 76);
                    c.A1 = mem.ReadU8(c.S4 + 44);
                    c.A3 = c.S3;
                    c.RA = 2147606908;
                    SsUtSetVagAtr(c, m);
                    c.V0 = mem.ReadU8(c.SP + 16);
                    c.S1 = c.S1 + 1;
                    c.V0 = (int)c.S1 < (int)c.V0 ? 1U : 0U;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S0 = c.S1 << 16;
                }
                c.S0 = c.S1 << 16;
            }
            c.A0 = c.S5 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.S6 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2147606948;
            _SsReadDeltaValue(c, m);
            mem.WriteU32(c.S2 + 136, c.V0);
            c.RA = mem.ReadU32(c.SP + 104);
            c.S7 = mem.ReadU32(c.SP + 100);
            c.S6 = mem.ReadU32(c.SP + 96);
            c.S5 = mem.ReadU32(c.SP + 92);
            c.S4 = mem.ReadU32(c.SP + 88);
            c.S3 = mem.ReadU32(c.SP + 84);
            c.S2 = mem.ReadU32(c.SP + 80);
            c.S1 = mem.ReadU32(c.SP + 76);
            c.S0 = mem.ReadU32(c.SP + 72);
            c.SP = c.SP + 112;
            return;
        }

        /// <summary>
        /// Same as func_8001E0C8, but entered after the stride is partly built, so V0 must hold 44
        /// times the index on entry. For index 2, V0 = 88 becomes 86 and then 344.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8001E0DC(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            mem.WriteU32(c.SP + 104, c.RA);
            mem.WriteU32(c.SP + 96, c.S6);
            mem.WriteU32(c.SP + 92, c.S5);
            mem.WriteU32(c.SP + 88, c.S4);
            mem.WriteU32(c.SP + 84, c.S3);
            mem.WriteU32(c.SP + 80, c.S2);
            mem.WriteU32(c.SP + 76, c.S1);
            mem.WriteU32(c.SP + 72, c.S0);
            c.At = unchecked((uint)(-2146893824));
            c.At = c.At + c.A0;
            // A0 must already be the first argument scaled by 4, as the table read does not scale
            // it here.
            c.V1 = mem.ReadU32(c.At + 31900);
            c.S5 = c.A3;
            c.S2 = c.V0 + c.V1;
            c.V0 = mem.ReadU8(c.S2 + 18);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 76);
            c.S0 = c.S2 + c.V0;
            c.A1 = mem.ReadU8(c.S0 + 44);
            c.S6 = c.T0;
            c.RA = 2147606832;
            SsUtGetProgAtr(c, m);
            c.V0 = mem.ReadU8(c.SP + 16);
            if ((int)c.V0 <= 0)
            {
                c.S1 = 0;
            }
            else
            {
                c.S1 = 0;
                c.S4 = c.S0;
                c.S3 = c.SP + 32;
                c.S0 = c.S1 << 16;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A2 = c.S0;
                    c.A0 = (uint)(short)mem.ReadU16(c.S2 + 76);
                    c.A1 = mem.ReadU8(c.S4 + 44);
                    c.A3 = c.S3;
                    c.RA = 2147606884;
                    SsUtGetVagAtr(c, m);
                    c.A2 = c.S0;
                    mem.WriteU8(c.SP + 40, (byte)c.S7);
                    c.A0 = (uint)(short)mem.ReadU16(c.S2 + 76);
                    c.A1 = mem.ReadU8(c.S4 + 44);
                    c.A3 = c.S3;
                    c.RA = 2147606908;
                    SsUtSetVagAtr(c, m);
                    c.V0 = mem.ReadU8(c.SP + 16);
                    c.S1 = c.S1 + 1;
                    c.V0 = (int)c.S1 < (int)c.V0 ? 1U : 0U;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S0 = c.S1 << 16;
                }
                c.S0 = c.S1 << 16;
            }
            c.A0 = c.S5 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.S6 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2147606948;
            _SsReadDeltaValue(c, m);
            mem.WriteU32(c.S2 + 136, c.V0);
            c.RA = mem.ReadU32(c.SP + 104);
            c.S7 = mem.ReadU32(c.SP + 100);
            c.S6 = mem.ReadU32(c.SP + 96);
            c.S5 = mem.ReadU32(c.SP + 92);
            c.S4 = mem.ReadU32(c.SP + 88);
            c.S3 = mem.ReadU32(c.SP + 84);
            c.S2 = mem.ReadU32(c.SP + 80);
            c.S1 = mem.ReadU32(c.SP + 76);
            c.S0 = mem.ReadU32(c.SP + 72);
            c.SP = c.SP + 112;
            return;
        }
    }
}
