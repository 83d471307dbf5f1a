using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using static ZalriVel.Runtime.Interrupts;
namespace Recompiled
{
    public static unsafe partial class SoTN_ric
    {
#if false // Left out of the build (see README): needs func_8015CAAC, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicStepHit(CpuContext c, IMemory m)
        {
            var _p = (PSMemory)m;

            // The word at 0x80170000+15204 is a countdown. It is read before anything else so that
            // every path sees it already decremented by at most one this call. It stops at zero
            // and never wraps.
            c.V0 = 0x80170000u;
            c.V0 = _p.ReadU32(c.V0 + 15204);
            // The 56-byte frame holds S0-S3 and RA at SP+32..48. SP+16..24 is a three-word block
            // whose address is passed in A0 to the call at L15.
            c.SP -= 56;
            // Store callee-saved registers
            _p.WriteU32(c.SP + 36, unchecked(c.S1));
            // S1 holds the flag bits, S0 the value compared with 16, and S2 the value whose low
            // half picks a table entry. All three survive the calls below because they are saved
            // and restored here.
            c.S1 = c.A0;
            _p.WriteU32(c.SP + 32, unchecked(c.S0));
            c.S0 = c.A1;
            _p.WriteU32(c.SP + 44, unchecked(c.S3));
            // S3 is set to 1 only on the L0 path. L26 reads it, so the extra clear of the word at
            // +13284 happens only on calls that started at L0.
            c.S3 = 0;
            _p.WriteU32(c.SP + 40, unchecked(c.S2));
            c.S2 = c.A2;
            _p.WriteU32(c.SP + 48, unchecked(c.RA));
            if (c.V0 != 0)
            {
                c.V0 = unchecked(c.V0 - 1);
                c.At = 0x80170000u;
                _p.WriteU32(c.At + 15204, unchecked(c.V0));
            }
            // The halfword at +13318 indexes the jump table read below. The writes to it further
            // down choose the entry taken on a later call.
            c.V1 = 0x80070000u;
            c.V1 = _p.ReadU16(c.V1 + 13318);
            // The compare is unsigned, so any value of 8 or more skips the table and goes straight
            // to L26.
            c.V0 = (uint)(c.V1 < 8 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L26;
            }
            // V0 gets the same scaled index on both sides of the branch, so it holds the same
            // value whichever way the branch goes.
            c.V0 = c.V1 << 2;
            c.At = 0x80150000u;
            c.At = c.At + c.V0;
            c.V0 = _p.ReadU32(c.At + 26360);
            switch (c.V0)
            {
                case 0x80159D54u: goto L0;
                case 0x80159E6Cu: goto L1;
                case 0x80159EF4u: goto L2;
                case 0x80159F6Cu: goto L3;
                case 0x8015A1E4u: goto L8;
                case 0x8015A220u: goto L9;
                case 0x8015A558u: goto L16;
                case 0x8015A590u: goto L18;
                case 0x8015A68Cu: goto L22;
                case 0x8015A708u: goto L23;
                case 0x8015A78Cu: goto L26;
                default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
            }
            // Entry 0. This path alone sets S3, and it may then fall into the same handlers as
            // entries 1-3 through the second table.
            L0:
            c.S3 = 1;
            c.RA = 0x80159D5Cu;
            RicResetPose(c, m);
            // Unsigned compare: S0 values 0-15 call func_80159C04. Anything else copies the
            // halfword at +13292 into +13322 instead.
            c.V0 = (uint)(c.S0 < 16 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.RA = 0x80159D70u;
                func_80159C04(c, m);
                c.V0 = c.S1 & 0x4000;
            }
            else
            {
                c.V0 = 0x80070000u;
                c.V0 = _p.ReadU16(c.V0 + 13292);
                c.At = 0x80070000u;
                _p.WriteU16(c.At + 13322, (ushort)(c.V0));
                c.V0 = c.S1 & 0x4000;
            }
            // A1 is loaded before the test because the 0x4000 branch uses 48 as its first
            // argument.
            c.A1 = 48;
            if (c.V0 != 0)
            {
                c.A0 = 0x80070000u;
                c.A0 = _p.ReadU32(c.A0 - 15432);
                c.A2 = 0;
                c.RA = 0x80159DA4u;
                RicCreateEntFactoryFromEntity(c, m);
                // 0xFFFE0000 | 0xC000 is 0xFFFEC000, which is -81920 as a signed word. The same
                // value is built at L29, L4, L5 and L12.
                c.A0 = 0xFFFE0000u;
                c.V0 = 0xFFFC0000u;
                c.At = 0x80070000u;
                _p.WriteU32(c.At + 13284, unchecked(c.V0));
                c.A0 = c.A0 | 0xC000;
                c.RA = 0x80159DBCu;
                func_8015CAAC(c, m);
                c.A1 = 48;
                c.A0 = 0x80070000u;
                c.A0 = _p.ReadU32(c.A0 - 15432);
                c.V0 = 1;
                c.At = 0x80070000u;
                _p.WriteU16(c.At + 13318, (ushort)(c.V0));
                c.V0 = 0x80150000u;
                c.V0 = c.V0 + 22212;
                c.At = 0x80070000u;
                _p.WriteU32(c.At + 13348, unchecked(c.V0));
                c.V0 = 33056;
                c.At = 0x80070000u;
                _p.WriteU16(c.At + 12128, (ushort)(c.V0));
                c.A2 = 0;
                c.RA = 0x80159DF8u;
                RicCreateEntFactoryFromEntity(c, m);
                c.A1 = 0x460000u;
                c.A1 = c.A1 | 33;
                c.A0 = 0x80070000u;
                c.A0 = _p.ReadU32(c.A0 - 15432);
                c.A2 = 0;
                c.RA = 0x80159E10u;
                RicCreateEntFactoryFromEntity(c, m);
                c.V1 = 0x80040000u;
                c.V1 = _p.ReadU32(c.V1 - 14372);
                c.V0 = 6;
                c.At = 0x80070000u;
                _p.WriteU16(c.At + 12036, (ushort)(c.V0));
                c.A0 = 1795;
                c.RA = 0x80159E2Cu;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                goto L26;
            }
            // Flag 0x2000 forces S0 to 3, so A1 becomes 1 and the second table is indexed with
            // entry 1.
            c.V0 = c.S1 & 0x2000;
            c.A1 = c.S0 - 2;
            if (c.V0 != 0)
            {
                c.S0 = 3;
                c.A1 = c.S0 - 2;
            }
            // A1 = S0 - 2 is compared unsigned. S0 of 0 or 1 wraps to a huge value, so it and
            // anything of 17 or more go to L3.
            c.V0 = (uint)(c.A1 < 15 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.A1 << 2;
                goto L3;
            }
            c.V0 = c.A1 << 2;
            c.At = 0x80150000u;
            c.At = c.At + c.V0;
            c.V0 = _p.ReadU32(c.At + 26392);
            switch (c.V0)
            {
                case 0x80159E6Cu: goto L1;
                case 0x80159EF4u: goto L2;
                case 0x80159F6Cu: goto L3;
                default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
            }
            L1:
            c.V0 = c.S2 << 16;
            // Only the low 16 bits of S2 count, sign-extended. A negative value becomes a large
            // unsigned number, fails the "< 5" test and takes the default path (L7 here, L29 at
            // L3).
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L7;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x80150000u;
            c.At = c.At + c.V0;
            c.V0 = _p.ReadU32(c.At + 26456);
            switch (c.V0)
            {
                case 0x80159E98u: break;
                case 0x80159FA8u: goto L4;
                case 0x8015A008u: goto L5;
                default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
            }
            c.A0 = 0xFFFE0000u;
            c.At = 0x80070000u;
            _p.WriteU32(c.At + 13284, 0u);
            c.A0 = c.A0 | 0xC000;
            c.RA = 0x80159EACu;
            func_8015CAAC(c, m);
            c.V1 = 0x80040000u;
            c.V1 = _p.ReadU32(c.V1 - 14372);
            c.V0 = 6;
            c.At = 0x80070000u;
            _p.WriteU16(c.At + 13318, (ushort)(c.V0));
            c.V0 = 0x80150000u;
            c.V0 = c.V0 + 22172;
            c.At = 0x80070000u;
            _p.WriteU32(c.At + 13348, unchecked(c.V0));
            c.A0 = 1794;
            c.RA = 0x80159ED8u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
            c.A1 = 0;
            c.A0 = 0x80070000u;
            c.A0 = _p.ReadU32(c.A0 - 15432);
            c.A2 = 0;
            c.RA = 0x80159EECu;
            RicCreateEntFactoryFromEntity(c, m);
            goto L7;
            L2:
            c.A1 = 0x80070000u;
            c.A1 = _p.ReadU16(c.A1 + 13334);
            c.V1 = 0x80070000u;
            c.V1 = _p.ReadU32(c.V1 + 13276);
            // -32768 is stored as the word at +13284, and func_8015CAAC gets 0xFFF80000, which is
            // -524288.
            c.V0 = 0xFFFF8000u;
            c.At = 0x80070000u;
            _p.WriteU32(c.At + 13284, unchecked(c.V0));
            // The word at +13276 is decremented by one with no lower bound.
            c.V1 = c.V1 - 1;
            c.At = 0x80070000u;
            _p.WriteU16(c.At + 12154, (ushort)(c.A1));
            c.At = 0x80070000u;
            _p.WriteU32(c.At + 13276, unchecked(c.V1));
            c.A0 = 0xFFF80000u;
            c.RA = 0x80159F2Cu;
            func_8015CAAC(c, m);
            // V1 is reused here. From this point it carries the halfword from +13322, which is
            // copied to +13292 below.
            c.V1 = 0x80070000u;
            c.V1 = _p.ReadU16(c.V1 + 13322);
            c.V0 = 2;
            c.At = 0x80070000u;
            _p.WriteU16(c.At + 13318, (ushort)(c.V0));
            c.V0 = 0x80150000u;
            c.V0 = c.V0 + 22164;
            c.At = 0x80070000u;
            _p.WriteU32(c.At + 13348, unchecked(c.V0));
            c.V0 = 0x200;
            c.At = 0x80070000u;
            _p.WriteU16(c.At + 12036, (ushort)(c.V0));
            c.At = 0x80070000u;
            _p.WriteU16(c.At + 13292, (ushort)(c.V1));
            goto L7;
            L3:
            c.V0 = c.S2 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L29;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x80150000u;
            c.At = c.At + c.V0;
            c.V0 = _p.ReadU32(c.At + 26480);
            switch (c.V0)
            {
                case 0x80159F98u: goto L29;
                case 0x80159FA8u: goto L4;
                case 0x8015A008u: goto L5;
                default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
            }
            L29:
            c.A0 = 0xFFFE0000u;
            c.A0 = c.A0 | 0xC000;
            c.V0 = 0xFFFC0000u;
            goto L6;
            L4:
            c.A0 = 0xFFFE0000u;
            c.At = 0x80070000u;
            _p.WriteU32(c.At + 13284, 0u);
            c.A0 = c.A0 | 0xC000;
            c.RA = 0x80159FBCu;
            func_8015CAAC(c, m);
            c.A1 = 0;
            c.A0 = 0x80070000u;
            c.A0 = _p.ReadU32(c.A0 - 15432);
            c.V0 = 7;
            c.At = 0x80070000u;
            _p.WriteU16(c.At + 13318, (ushort)(c.V0));
            c.V0 = 0x80150000u;
            c.V0 = c.V0 + 22276;
            c.At = 0x80070000u;
            _p.WriteU32(c.At + 13348, unchecked(c.V0));
            c.A2 = 0;
            c.RA = 0x80159FECu;
            RicCreateEntFactoryFromEntity(c, m);
            c.V0 = 0x80040000u;
            c.V0 = _p.ReadU32(c.V0 - 14372);
            c.A0 = 1795;
            c.RA = 0x8015A000u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            goto L7;
            L5:
            c.A0 = 0xFFFE0000u;
            c.A0 = c.A0 | 0xC000;
            c.V0 = 0xFFFD0000u;
            L6:
            c.At = 0x80070000u;
            _p.WriteU32(c.At + 13284, unchecked(c.V0));
            c.RA = 0x8015A024u;
            func_8015CAAC(c, m);
            c.V1 = 0x80040000u;
            c.V1 = _p.ReadU32(c.V1 - 14372);
            c.V0 = 1;
            c.At = 0x80070000u;
            _p.WriteU16(c.At + 13318, (ushort)(c.V0));
            c.V0 = 0x80150000u;
            c.V0 = c.V0 + 22164;
            c.At = 0x80070000u;
            _p.WriteU32(c.At + 13348, unchecked(c.V0));
            c.A0 = 1794;
            c.RA = 0x8015A050u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
            // Shared tail for entries 1-3. It writes 6 to +12036 (S0-92) and 33126 to +12128 as
            // defaults. The flag tests below may overwrite both.
            L7:
            c.S0 = 0x80070000u;
            c.S0 = c.S0 + 12128;
            c.S2 = 33126;
            c.V0 = 6;
            _p.WriteU16(c.S0 - 92, (ushort)(c.V0));
            c.V0 = c.S1 & 0x8000;
            _p.WriteU16(c.S0 + 0, (ushort)(c.S2));
            if (c.V0 != 0)
            {
                c.A1 = 0x10000;
                c.A1 = c.A1 | 8;
                c.A0 = 0x80070000u;
                c.A0 = _p.ReadU32(c.A0 - 15432);
                c.A2 = 0;
                c.RA = 0x8015A088u;
                RicCreateEntFactoryFromEntity(c, m);
                c.A1 = 9;
                c.A0 = 0x80070000u;
                c.A0 = _p.ReadU32(c.A0 - 15432);
                c.A2 = 0;
                c.RA = 0x8015A09Cu;
                RicCreateEntFactoryFromEntity(c, m);
                c.A1 = 0x430000u;
                c.A1 = c.A1 | 33;
                c.A0 = 0x80070000u;
                c.A0 = _p.ReadU32(c.A0 - 15432);
                c.A2 = 0;
                c.RA = 0x8015A0B4u;
                RicCreateEntFactoryFromEntity(c, m);
                c.V0 = 33120;
                _p.WriteU16(c.S0 + 0, (ushort)(c.V0));
                c.V0 = 16;
                _p.WriteU16(c.S0 - 92, (ushort)(c.V0));
                goto L26;
            }
            // Flags 0x8000, 0x40 and 0x2000 each end the method after their own spawns. Only the
            // first one set, in this order, takes effect.
            c.V0 = c.S1 & 0x40;
            c.A1 = 0x50000;
            if (c.V0 != 0)
            {
                c.A1 = c.A1 | 46;
                c.A0 = 0x80070000u;
                c.A0 = _p.ReadU32(c.A0 - 15432);
                c.A2 = 0;
                c.RA = 0x8015A0E8u;
                RicCreateEntFactoryFromEntity(c, m);
                c.A1 = 0x440000u;
                c.A1 = c.A1 | 33;
                c.A0 = 0x80070000u;
                c.A0 = _p.ReadU32(c.A0 - 15432);
                c.A2 = 0;
                c.RA = 0x8015A100u;
                RicCreateEntFactoryFromEntity(c, m);
                c.V0 = 16;
                _p.WriteU16(c.S0 + 0, (ushort)(c.S2));
                _p.WriteU16(c.S0 - 92, (ushort)(c.V0));
                goto L26;
            }
            c.V0 = c.S1 & 0x2000;
            c.A1 = 47;
            if (c.V0 != 0)
            {
                c.A0 = 0x80070000u;
                c.A0 = _p.ReadU32(c.A0 - 15432);
                c.A2 = 0;
                c.RA = 0x8015A12Cu;
                RicCreateEntFactoryFromEntity(c, m);
                c.V0 = 12;
                _p.WriteU16(c.S0 - 92, (ushort)(c.V0));
                c.V0 = 33129;
                _p.WriteU16(c.S0 + 0, (ushort)(c.V0));
                goto L26;
            }
            // 0x800 and 0x1000 are not exclusive. When both are set, the values written under
            // 0x1000 replace those written under 0x800.
            c.V0 = c.S1 & 0x800;
            c.A1 = 70;
            if (c.V0 != 0)
            {
                c.A0 = 0x80070000u;
                c.A0 = _p.ReadU32(c.A0 - 15432);
                c.A2 = 0;
                c.RA = 0x8015A15Cu;
                RicCreateEntFactoryFromEntity(c, m);
                c.A1 = 0x560000u;
                c.A1 = c.A1 | 33;
                c.A0 = 0x80070000u;
                c.A0 = _p.ReadU32(c.A0 - 15432);
                c.A2 = 0;
                c.RA = 0x8015A174u;
                RicCreateEntFactoryFromEntity(c, m);
                c.V0 = 16;
                _p.WriteU16(c.S0 - 92, (ushort)(c.V0));
                c.V0 = 33124;
                _p.WriteU16(c.S0 + 0, (ushort)(c.V0));
            }
            c.V0 = c.S1 & 0x1000;
            c.A1 = 71;
            if (c.V0 != 0)
            {
                c.A0 = 0x80070000u;
                c.A0 = _p.ReadU32(c.A0 - 15432);
                c.A2 = 0;
                c.RA = 0x8015A1A0u;
                RicCreateEntFactoryFromEntity(c, m);
                c.A1 = 0x570000u;
                c.A1 = c.A1 | 33;
                c.A0 = 0x80070000u;
                c.A0 = _p.ReadU32(c.A0 - 15432);
                c.A2 = 0;
                c.RA = 0x8015A1B8u;
                RicCreateEntFactoryFromEntity(c, m);
                c.V0 = 8;
                _p.WriteU16(c.S0 - 92, (ushort)(c.V0));
                c.V0 = 33128;
                _p.WriteU16(c.S0 + 0, (ushort)(c.V0));
            }
            // 0xF840 covers every flag tested above plus 0x4000. The default spawn 0x530021 runs
            // only when none of them is set.
            c.V0 = c.S1 & 0xF840;
            c.A1 = 0x530000u;
            if (c.V0 != 0) { goto L26; }
            c.A0 = 0x80070000u;
            c.A0 = _p.ReadU32(c.A0 - 15432);
            c.A1 = c.A1 | 33;
            goto L19;
            L8:
            c.V0 = 0x80070000u;
            c.V0 = _p.ReadU32(c.V0 + 12064);
            c.V0 = c.V0 & 2;
            c.V1 = 0xFFFF0000u;
            if (c.V0 == 0) { goto L17; }
            c.A0 = 0x80070000u;
            c.A0 = c.A0 + 13284;
            c.V0 = _p.ReadU32(c.A0 + 0);
            // Signed compare. The word at +13284 is raised to no less than -65536, while values at
            // or above that are left unchanged.
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) { goto L17; }
            _p.WriteU32(c.A0 + 0, unchecked(c.V1));
            goto L17;
            // Each of the three ways out of the first flag test reaches the same point. The spawn
            // 0xA004A needs bit 0x8000 of +12064 set and bit 0 of the word at 0x80040000-14140
            // clear.
            L9:
            c.V0 = 0x80070000u;
            c.V0 = _p.ReadU32(c.V0 + 12068);
            c.V0 = c.V0 & 0x8000;
            if (c.V0 != 0)
            {
                c.V0 = 0x80070000u;
                c.V0 = _p.ReadU32(c.V0 + 12064);
                c.V0 = c.V0 & 0x8000;
                c.A0 = 0xFFFE0000u;
                if (c.V0 == 0) { goto L12; }
            }
            c.V0 = 0x80070000u;
            c.V0 = _p.ReadU32(c.V0 + 12064);
            c.V0 = c.V0 & 0x8000;
            if (c.V0 != 0)
            {
                c.V0 = 0x80040000u;
                c.V0 = _p.ReadU32(c.V0 - 14140);
                c.V0 = c.V0 & 1;
                c.A1 = 0xA0000;
                if (c.V0 == 0)
                {
                    c.A0 = 0x80070000u;
                    c.A0 = _p.ReadU32(c.A0 - 15432);
                    c.A1 = c.A1 | 74;
                    c.A2 = 0;
                    c.RA = 0x8015A294u;
                    RicCreateEntFactoryFromEntity(c, m);
                }
            }
            c.V1 = 0x80070000u;
            c.V1 = _p.ReadU32(c.V1 + 12064);
            c.V0 = c.V1 & 14;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 & 2;
                goto L26;
            }
            // When bit 2 of +12064 is set, the countdown restarts at 24, the step halfword becomes
            // 5, and the word at +13280 is halved.
            c.V0 = c.V1 & 2;
            if (c.V0 != 0)
            {
                c.V0 = 24;
                c.A0 = 1;
                c.RA = 0x8015A2BCu;
                func_80158B04(c, m);
                c.A0 = c.SP + 16;
                c.V0 = 24;
                c.At = 0x80170000u;
                _p.WriteU32(c.At + 15204, unchecked(c.V0));
                c.V0 = 5;
                c.A2 = 0x80070000u;
                c.A2 = c.A2 + 13280;
                c.At = 0x80070000u;
                _p.WriteU32(c.At + 13284, 0u);
                c.At = 0x80070000u;
                _p.WriteU16(c.At + 13318, (ushort)(c.V0));
                _p.WriteU32(c.SP + 16, 0u);
                c.V1 = _p.ReadU32(c.A2 + 0);
                c.A1 = 0x80040000u;
                c.A1 = _p.ReadU32(c.A1 - 14188);
                c.V0 = 1;
                _p.WriteU32(c.SP + 20, unchecked(c.V0));
                // Signed halving that rounds toward zero. For -5: -5 + 1 = -4, and -4 >> 1 = -2. A
                // plain arithmetic shift would give -3.
                c.V0 = c.V1 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V0 = 0x80070000u;
                c.V0 = _p.ReadU16(c.V0 + 12154);
                c.V1 = (uint)((int)c.V1 >> 1);
                _p.WriteU32(c.A2 + 0, unchecked(c.V1));
                _p.WriteU32(c.SP + 24, unchecked(c.V0));
                goto L15;
            }
            // If the word at 0x80090000+29856 equals 24, 56 or 18, the entry scans are skipped and
            // L13 runs directly.
            c.V0 = 24;
            c.V1 = 0x80090000u;
            c.V1 = _p.ReadU32(c.V1 + 29856);
            if (c.V1 == c.V0)
            {
                c.V0 = 56;
                goto L13;
            }
            c.V0 = 56;
            if (c.V1 == c.V0)
            {
                c.V0 = 18;
                goto L13;
            }
            c.V0 = 18;
            if (c.V1 == c.V0)
            {
                c.V1 = 2;
                goto L13;
            }
            // This scans 36-byte entries 2-6 (byte offset 72 = 2*36), testing bit 2 of the word at
            // 0x80070000+11504 plus the offset. V1 ends at 7 only if none is set.
            c.V1 = 2;
            c.A0 = 72;
            while (true)
            {
                // The runtime is polled once per iteration, inside the scan loops.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.At = 0x80070000u;
                c.At = c.At + c.A0;
                c.V0 = _p.ReadU32(c.At + 11504);
                c.V0 = c.V0 & 2;
                if (c.V0 != 0)
                {
                    c.V0 = 7;
                    goto L10;
                }
                c.V0 = 7;
                c.V1 = c.V1 + 1;
                c.V0 = (uint)((int)c.V1 < 7 ? 1 : 0);
                if (c.V0 == 0) { break; }
                c.A0 = c.A0 + 36;
            }
            c.A0 = c.A0 + 36;
            c.V0 = 7;
            // If the first scan found a set entry, V1 is below 7 and also differs from 14, so the
            // check at L11 sends it to L13 as well.
            L10:
            if (c.V1 != c.V0)
            {
                c.V0 = 14;
                goto L11;
            }
            c.V0 = 14;
            // The second scan covers entries 9-13, starting at 324 = 9*36. Entry 8 is in neither
            // range.
            c.V1 = 9;
            c.A0 = 324;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.At = 0x80070000u;
                c.At = c.At + c.A0;
                c.V0 = _p.ReadU32(c.At + 11504);
                c.V0 = c.V0 & 2;
                if (c.V0 != 0)
                {
                    c.V0 = 14;
                    goto L11;
                }
                c.V0 = 14;
                c.V1 = c.V1 + 1;
                c.V0 = (uint)((int)c.V1 < 14 ? 1 : 0);
                if (c.V0 == 0) { break; }
                c.A0 = c.A0 + 36;
            }
            c.A0 = c.A0 + 36;
            c.V0 = 14;
            L11:
            c.A0 = 0xFFFE0000u;
            if (c.V1 != c.V0) { goto L13; }
            // L12 is reached when neither scan finds a set bit, or directly from the 0x8000 input
            // test.
            L12:
            c.V0 = 0xFFFC0000u;
            c.At = 0x80070000u;
            _p.WriteU32(c.At + 13284, unchecked(c.V0));
            c.A0 = c.A0 | 0xC000;
            c.RA = 0x8015A3D4u;
            func_8015CAAC(c, m);
            c.V0 = 0x80070000u;
            c.V0 = _p.ReadU32(c.V0 + 13280);
            // The offset is 3 when the word at +13280 is nonzero, otherwise -3.
            c.S0 = 0xFFFFFFFDu;
            if (c.V0 != 0)
            {
                c.S0 = 3;
            }
            c.A1 = 0x90000;
            c.A1 = c.A1 | 4;
            c.A0 = 0x80070000u;
            c.A0 = _p.ReadU32(c.A0 - 15432);
            c.V0 = 0x80070000u;
            c.V0 = _p.ReadU16(c.V0 + 13278);
            c.V1 = 0x80070000u;
            c.V1 = _p.ReadU16(c.V1 + 13274);
            // The halfwords at +13278 and +13274 are shifted by 20 and by S0 only for the spawn
            // 0x90004. They are shifted back by the same amounts straight after, with 16-bit
            // wraparound.
            c.V0 = c.V0 + 20;
            c.V1 = c.S0 + c.V1;
            c.At = 0x80070000u;
            _p.WriteU16(c.At + 13278, (ushort)(c.V0));
            c.At = 0x80070000u;
            _p.WriteU16(c.At + 13274, (ushort)(c.V1));
            c.A2 = 0;
            c.RA = 0x8015A42Cu;
            RicCreateEntFactoryFromEntity(c, m);
            c.V0 = 0x80070000u;
            c.V0 = _p.ReadU16(c.V0 + 13278);
            c.V0 = c.V0 - 20;
            c.At = 0x80070000u;
            _p.WriteU16(c.At + 13278, (ushort)(c.V0));
            c.V0 = 0x80070000u;
            c.V0 = _p.ReadU16(c.V0 + 13274);
            c.V1 = 0x80040000u;
            c.V1 = _p.ReadU32(c.V1 - 14372);
            c.V0 = c.V0 - c.S0;
            c.At = 0x80070000u;
            _p.WriteU16(c.At + 13274, (ushort)(c.V0));
            c.A0 = 1604;
            c.RA = 0x8015A468u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
            c.V0 = 0x80040000u;
            c.V0 = _p.ReadU32(c.V0 - 14400);
            c.A0 = 2;
            c.RA = 0x8015A47Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V1 = 0x80070000u;
            c.V1 = _p.ReadU16(c.V1 + 12154);
            c.A1 = 0x80040000u;
            c.A1 = _p.ReadU32(c.A1 - 14188);
            c.V0 = 1;
            c.At = 0x80070000u;
            _p.WriteU16(c.At + 13318, (ushort)(c.V0));
            c.A0 = c.SP + 16;
            goto L14;
            L13:
            c.V1 = 0x80040000u;
            c.V1 = _p.ReadU32(c.V1 - 14372);
            c.V0 = 8;
            c.At = 0x80170000u;
            _p.WriteU32(c.At + 15204, unchecked(c.V0));
            c.A0 = 1604;
            c.RA = 0x8015A4BCu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
            // 0xFFFD0000 | 0x8000 is 0xFFFD8000, which is -163840 as a signed word.
            c.V1 = 0xFFFD0000u;
            c.V1 = c.V1 | 0x8000;
            c.V0 = 0x80040000u;
            c.V0 = _p.ReadU32(c.V0 - 14400);
            c.At = 0x80070000u;
            _p.WriteU32(c.At + 13284, unchecked(c.V1));
            c.A0 = 2;
            c.RA = 0x8015A4DCu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A1 = 0x80000;
            c.A1 = c.A1 | 75;
            c.A0 = 0x80070000u;
            c.A0 = _p.ReadU32(c.A0 - 15432);
            c.V0 = 3;
            c.At = 0x80070000u;
            _p.WriteU16(c.At + 13318, (ushort)(c.V0));
            c.A2 = 0;
            c.RA = 0x8015A500u;
            RicCreateEntFactoryFromEntity(c, m);
            c.A0 = c.SP + 16;
            c.V1 = 0x80070000u;
            c.V1 = _p.ReadU16(c.V1 + 12154);
            c.A1 = 0x80040000u;
            c.A1 = _p.ReadU32(c.A1 - 14188);
            // Both paths build the same block: 0, 1, then the halfword from +12154. A0 points at
            // SP+16 and A1 holds the function pointer.
            L14:
            c.V0 = 1;
            _p.WriteU32(c.SP + 16, 0u);
            _p.WriteU32(c.SP + 20, unchecked(c.V0));
            _p.WriteU32(c.SP + 24, unchecked(c.V1));
            L15:
            c.RA = 0x8015A52Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.A1);
            // A zero result continues normally. A nonzero result sets step 16, calls RicStepDead
            // and leaves through L27, which skips the S3 check.
            if (c.V0 == 0) { goto L26; }
            c.A0 = 16;
            c.RA = 0x8015A53Cu;
            RicSetStep(c, m);
            c.A0 = 0;
            c.A1 = 2;
            c.A2 = 10;
            c.A3 = 2;
            c.RA = 0x8015A550u;
            RicStepDead(c, m);
            goto L27;
            L16:
            c.V0 = 0x80170000u;
            c.V0 = _p.ReadU32(c.V0 + 15204);
            // This waits while the countdown is nonzero. The speed is set only once it reaches
            // zero.
            if (c.V0 != 0) { goto L26; }
            c.A0 = 0xC000;
            c.RA = 0x8015A574u;
            RicSetSpeedX(c, m);
            L17:
            c.A0 = 0x20000;
            c.A0 = c.A0 | 0x280;
            c.RA = 0x8015A580u;
            RicCheckInput(c, m);
            if (c.V0 != 0) { goto L27; }
            goto L26;
            L18:
            c.A0 = 0x2000;
            c.RA = 0x8015A598u;
            RicDecelerateX(c, m);
            c.V0 = 0x80170000u;
            c.V0 = _p.ReadU32(c.V0 + 15204);
            // While the countdown runs, only the call to func_80158B04 can happen. It needs bit 1
            // of +12064 set and both low bits of the word at 0x80040000-14140 clear.
            if (c.V0 != 0)
            {
                c.V0 = 0x80070000u;
                c.V0 = _p.ReadU32(c.V0 + 12064);
                c.V0 = c.V0 & 2;
                if (c.V0 == 0) { goto L26; }
                c.V0 = 0x80040000u;
                c.V0 = _p.ReadU32(c.V0 - 14140);
                c.V0 = c.V0 & 3;
                if (c.V0 != 0) { goto L26; }
                c.A0 = 0;
                c.RA = 0x8015A5E4u;
                func_80158B04(c, m);
                goto L26;
            }
            // If bits 2-3 of +12064 are clear, or any bit in 0xFF03 is set, the step halfword
            // becomes 1 and the halfwords at +13352 and +13354 are zeroed.
            c.V1 = 0x80070000u;
            c.V1 = _p.ReadU32(c.V1 + 12064);
            c.V0 = c.V1 & 12;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 & 0xFF03;
                goto L20;
            }
            c.V0 = c.V1 & 0xFF03;
            if (c.V0 != 0)
            {
                c.V0 = 1;
                goto L21;
            }
            c.V0 = 1;
            c.V1 = 0x80070000u;
            c.V1 = c.V1 + 13284;
            c.V0 = _p.ReadU32(c.V1 + 0);
            c.A0 = 0x70000;
            // The word at +13284 grows by 6144 per call and is capped at 458752 (0x70000) with a
            // signed compare. For example, 456704 becomes 458752.
            c.V0 = c.V0 + 6144;
            _p.WriteU32(c.V1 + 0, unchecked(c.V0));
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0)
            {
                _p.WriteU32(c.V1 + 0, unchecked(c.A0));
            }
            c.V0 = 0x80040000u;
            c.V0 = _p.ReadU32(c.V0 - 14140);
            c.V0 = c.V0 & 3;
            c.A1 = 0x40000;
            if (c.V0 != 0) { goto L26; }
            c.A0 = 0x80070000u;
            c.A0 = _p.ReadU32(c.A0 - 15432);
            c.A1 = c.A1 | 76;
            L19:
            c.A2 = 0;
            c.RA = 0x8015A660u;
            RicCreateEntFactoryFromEntity(c, m);
            goto L26;
            L20:
            c.V0 = 1;
            L21:
            c.At = 0x80070000u;
            _p.WriteU16(c.At + 13318, (ushort)(c.V0));
            c.At = 0x80070000u;
            _p.WriteU16(c.At + 13352, (ushort)0);
            c.At = 0x80070000u;
            _p.WriteU16(c.At + 13354, (ushort)0);
            goto L26;
            L22:
            c.A0 = 0x2000;
            c.RA = 0x8015A694u;
            RicDecelerateX(c, m);
            c.V0 = 0x80070000u;
            c.V0 = _p.ReadU32(c.V0 + 12064);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                c.RA = 0x8015A6B4u;
                RicSetFall(c, m);
            }
            c.V0 = 0x80070000u;
            c.V0 = (uint)(short)_p.ReadU16(c.V0 + 13354);
            // Nothing changes until the signed halfword at +13354 goes negative.
            if ((int)c.V0 >= 0) { goto L26; }
            c.V0 = 0x80070000u;
            c.V0 = _p.ReadU16(c.V0 + 12156);
            // The dead prologue runs when the halfword at +12156 is nonzero and the word at
            // 0x80090000+31648 is zero or below. Otherwise RicSetStand runs with the word at
            // +13280.
            if (c.V0 != 0)
            {
                c.V0 = 0x80090000u;
                c.V0 = _p.ReadU32(c.V0 + 31648);
                if ((int)c.V0 <= 0) { goto L24; }
            }
            c.A0 = 0x80070000u;
            c.A0 = _p.ReadU32(c.A0 + 13280);
            c.RA = 0x8015A700u;
            RicSetStand(c, m);
            goto L26;
            // Same tests as L22, except that the surviving path calls RicSetCrouch with A0 = 0 and
            // A1 holding the word at +13280.
            L23:
            c.A0 = 0x2000;
            c.RA = 0x8015A710u;
            RicDecelerateX(c, m);
            c.V0 = 0x80070000u;
            c.V0 = _p.ReadU32(c.V0 + 12064);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                c.RA = 0x8015A730u;
                RicSetFall(c, m);
            }
            c.V0 = 0x80070000u;
            c.V0 = (uint)(short)_p.ReadU16(c.V0 + 13354);
            if ((int)c.V0 >= 0) { goto L26; }
            c.V0 = 0x80070000u;
            c.V0 = _p.ReadU16(c.V0 + 12156);
            if (c.V0 == 0) { goto L25; }
            c.V0 = 0x80090000u;
            c.V0 = _p.ReadU32(c.V0 + 31648);
            if ((int)c.V0 > 0) { goto L25; }
            L24:
            c.RA = 0x8015A774u;
            RicSetDeadPrologue(c, m);
            goto L27;
            L25:
            c.A1 = 0x80070000u;
            c.A1 = _p.ReadU32(c.A1 + 13280);
            c.A0 = 0;
            c.RA = 0x8015A78Cu;
            RicSetCrouch(c, m);
            // Paths that leave through L27 (the dead prologue, RicStepDead, and a successful
            // RicCheckInput) skip this clear.
            L26:
            if (c.S3 != 0)
            {
                c.V0 = 0x80070000u;
                c.V0 = _p.ReadU16(c.V0 + 12178);
                if (c.V0 != 0)
                {
                    c.At = 0x80070000u;
                    _p.WriteU32(c.At + 13284, 0u);
                }
            }
            // The restore must mirror the offsets used by the saves at entry, and SP is raised by
            // the same 56 bytes.
            L27:
            // Restore callee-saved registers
            c.RA = _p.ReadU32(c.SP + 48);
            c.S3 = _p.ReadU32(c.SP + 44);
            c.S2 = _p.ReadU32(c.SP + 40);
            c.S1 = _p.ReadU32(c.SP + 36);
            c.S0 = _p.ReadU32(c.SP + 32);
            c.SP += 56;
        }
#endif
    }
}
