/*
 * Runs one frame of an entity whose record address arrives in A0. On the first frame it sets up
 * the entity and a chain of 46 primitives. On later frames it moves the entity, projects vertex
 * tables through the GTE and writes each primitive's screen coordinates. The halfword at offset 44
 * chooses setup or update, offset 100 holds the primitive index and offsets 124 and 126 hold two
 * angles that advance each frame. The local functions share the CPU context, the memory view and
 * the 112-byte stack frame. The entity is destroyed when setup fails or once its halfword at
 * offset 6 falls below -64; otherwise FntPrint ends the frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
	public static partial class SoTN_bo6 {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void BO6_RicEntityCrashCrossBeam(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			// Reserves 112 bytes and saves S0, S1 and RA at 96, 100 and 104; the epilogue restores
			// them in the same layout, so these offsets must stay paired.
			c.SP = (uint)((int)c.SP - 112);
			a.WriteU32(c.SP + 96, (uint)(c.S0));
			c.S0 = (uint)(c.A0);
			a.WriteU32(c.SP + 104, (uint)(c.RA));
			a.WriteU32(c.SP + 100, (uint)(c.S1));
			// Copies 16 bytes from a fixed table into SP+72..87, using left/right word pairs so
			// the source may be unaligned; S1 later points at SP+72 as the vertex fed to the first
			// projection.
			c.A1 = (uint)(2149187584u);
			c.A1 = (uint)(c.A1 + 28712);
			c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3);
			c.V0 = a.ReadWordRight(c.V0, c.A1 + 0);
			c.V1 = a.ReadWordLeft(c.V1, c.A1 + 7);
			c.V1 = a.ReadWordRight(c.V1, c.A1 + 4);
			a.WriteWordLeft(c.SP + 75, c.V0);
			a.WriteWordRight(c.SP + 72, c.V0);
			a.WriteWordLeft(c.SP + 79, c.V1);
			a.WriteWordRight(c.SP + 76, c.V1);
			c.A1 = (uint)(2149187584u);
			c.A1 = (uint)(c.A1 + 28720);
			c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3);
			c.V0 = a.ReadWordRight(c.V0, c.A1 + 0);
			c.V1 = a.ReadWordLeft(c.V1, c.A1 + 7);
			c.V1 = a.ReadWordRight(c.V1, c.A1 + 4);
			a.WriteWordLeft(c.SP + 83, c.V0);
			a.WriteWordRight(c.SP + 80, c.V0);
			a.WriteWordLeft(c.SP + 87, c.V1);
			a.WriteWordRight(c.SP + 84, c.V1);
			// Zero here means the entity is not set up yet; Spawn stores 1 at the end, so setup
			// runs only once per entity unless it fails.
			c.V0 = (uint)(a.ReadU16(c.S0 + 44));
			bool destroy;
			if (c.V0 != 0) {
				c.S1 = (uint)((uint)((int)c.SP + 72));
				// Signed read: with 352 written by Spawn the entity keeps updating, and a value of
				// -70 (below -64) destroys it before any movement that frame.
				c.V1 = (uint)(short)a.ReadU16(c.S0 + 6);
				c.V0 = (uint)((int)c.V1 < -64 ? 1 : 0);
				destroy = c.V0 != 0;
				if (!destroy) {
					MoveAndDraw();
				}
			} else {
				c.S1 = (uint)((uint)((int)c.SP + 72));
				// A false result from Spawn means no primitive index could be obtained, so the
				// entity is destroyed on its first frame.
				destroy = !Spawn();
			}
			if (destroy) {
				c.A0 = (uint)(c.S0);
				c.RA = 2149372852u;
				DestroyEntity_bo6(c, m);
			} else {
				// Passes the halfword at offset 60 as the argument for the format string at the
				// fixed address in A0.
				c.A1 = (uint)(a.ReadU16(c.S0 + 60));
				c.A0 = (uint)(2149187584u);
				c.A0 = (uint)(c.A0 + 28728);
				c.RA = 2149373532u;
				SoTN_main.FntPrint(c, m);
			}
			c.RA = (uint)(a.ReadU32(c.SP + 104));
			c.S1 = (uint)(a.ReadU32(c.SP + 100));
			c.S0 = (uint)(a.ReadU32(c.SP + 96));
			c.SP = (uint)(c.SP + 112);

			// Returns false only when the dispatched allocator call yields -1 after sign
			// extension; on success the entity is set up but not drawn until the next frame.
			bool Spawn() {
				c.A0 = (uint)(2149056512u);
				c.A0 = (uint)(c.A0 + 1192);
				c.V0 = 13;
				a.WriteU16(c.S0 + 176, (ushort)(c.V0));
				c.RA = 2149371396u;
				InitializeEntity_bo6(c, m);
				// Requests 46 primitives (A1) through a function pointer read from memory; the low
				// 16 bits of the result are sign-extended so 0xFFFF becomes -1.
				c.A0 = 4;
				c.V0 = (uint)(2147745792u);
				c.V0 = (uint)(a.ReadU32(c.V0 - 14368));
				c.A1 = 46;
				c.RA = 2149371420u;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = (uint)(c.V0 << 16);
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V1 = uint.MaxValue;
				a.WriteU32(c.S0 + 100, (uint)(c.V0));
				if (c.V0 == c.V1) {
					return false;
				}
				c.V1 = (uint)(a.ReadU32(c.S0 + 100));
				// Turns the stored index into the address of the first record in A1, which heads a
				// chain linked through each record's word 0.
				LoadPrimPointer();
				c.V0 = (uint)(a.ReadU32(c.S0 + 52));
				c.V1 = (uint)(276824064u);
				c.V0 = (uint)(c.V0 | c.V1);
				a.WriteU32(c.S0 + 52, (uint)(c.V0));
				// Walks the chain until a null link, writing 28 at +26 and 264 at +50 in every
				// record.
				if (c.A1 != 0) {
					c.V1 = 28;
					c.V0 = 264;
					do {
						ZalriVel.Runtime.Interrupts.Poll(c, m);
						a.WriteU16(c.A1 + 26, (ushort)(c.V1));
						a.WriteU16(c.A1 + 50, (ushort)(c.V0));
						c.A1 = (uint)(a.ReadU32(c.A1 + 0));
					} while (c.A1 != 0);
				}
				c.V0 = 80;
				a.WriteU8(c.S0 + 71, (byte)(c.V0));
				c.V0 = 12;
				a.WriteU8(c.S0 + 70, (byte)(c.V0));
				c.V0 = 352;
				a.WriteU16(c.S0 + 6, (ushort)(c.V0));
				// Stored as a signed word this is -393216; it is added to the word at offset 4
				// each frame, whose upper half is offset 6, so that halfword drops by 6 per frame
				// starting from 352.
				c.V0 = (uint)(4294574080u);
				a.WriteU32(c.S0 + 12, (uint)(c.V0));
				c.V0 = 1024;
				a.WriteU16(c.S0 + 20, (ushort)(0));
				a.WriteU16(c.S0 + 124, (ushort)(0));
				a.WriteU16(c.S0 + 126, (ushort)(c.V0));
				c.V0 = (uint)(2147745792u);
				c.V0 = (uint)(a.ReadU32(c.V0 - 14372));
				c.A0 = 1633;
				c.RA = 2149371600u;
				Dispatcher.Call(c, m, c.V0);
				// Each 5-byte table entry is read as: byte 0 a U base, byte 1 a V base, byte 2
				// added to U, byte 3 added to V, byte 4 flags; A0 starts at byte 3 so the helpers
				// reach the others by fixed offsets.
				c.A2 = (uint)(2149056512u);
				c.A2 = (uint)(c.A2 + 11912);
				c.T1 = 0;
				c.V1 = (uint)(a.ReadU32(c.S0 + 100));
				c.A0 = (uint)(c.A2 + 3);
				LoadPrimPointer();
				do {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.V0 = (uint)(a.ReadU8(c.A0 + 1));
					c.V0 = (uint)(c.V0 & 15);
					// The low nibble of the flags byte is ORed with 416 and stored at +14 of the
					// primitive.
					c.V0 = (uint)(c.V0 | 416);
					a.WriteU16(c.A1 + 14, (ushort)(c.V0));
					c.V0 = (uint)(a.ReadU8(c.A0 + 1));
					c.V1 = (uint)(c.V0 & 240);
					// The high nibble picks which corner slots (12/13, 24/25, 36/37, 48/49)
					// receive the start or end values: in the default case 12/13 gets (U, V) and
					// 48/49 gets (U+w, V+h), while 16 swaps the U values left to right.
					switch (c.V1) {
						case 64:
							StoreU(48); StoreV(49); StoreUEnd(24); StoreV(25);
							StoreU(36); StoreVEnd(37); StoreUEnd(12); StoreVEnd(13);
							break;
						case 80:
							StoreUEnd(48); StoreV(49); StoreU(24); StoreV(25);
							StoreUEnd(36); StoreVEnd(37); StoreU(12); StoreVEnd(13);
							break;
						case 96:
							StoreU(48); StoreVEnd(49); StoreUEnd(24); StoreVEnd(25);
							StoreU(36); StoreV(37); StoreUEnd(12); StoreV(13);
							break;
						case 112:
							StoreUEnd(48); StoreVEnd(49); StoreU(24); StoreVEnd(25);
							StoreUEnd(36); StoreV(37); StoreU(12); StoreV(13);
							break;
						case 16:
							StoreUEnd(12); StoreV(13); StoreU(24); StoreV(25);
							StoreUEnd(36); StoreVEnd(37); StoreU(48); StoreVEnd(49);
							break;
						case 32:
							StoreU(12); StoreVEnd(13); StoreUEnd(24); StoreVEnd(25);
							StoreU(36); StoreV(37); StoreUEnd(48); StoreV(49);
							break;
						case 48:
							StoreUEnd(12); StoreVEnd(13); StoreU(24); StoreVEnd(25);
							StoreUEnd(36); StoreV(37); StoreU(48); StoreV(49);
							break;
						default:
							StoreU(12); StoreV(13); StoreUEnd(24); StoreV(25);
							StoreU(36); StoreVEnd(37); StoreUEnd(48); StoreVEnd(49);
							break;
					}
					// This loop checks no null link and always runs 46 times, so the chain must
					// hold at least 46 records.
					c.T1 = (uint)(c.T1 + 1);
					c.A1 = (uint)(a.ReadU32(c.A1 + 0));
					c.A0 = (uint)(c.A0 + 5);
					c.V0 = (uint)((int)c.T1 < 46 ? 1 : 0);
					c.A2 = (uint)(c.A2 + 5);
				} while (c.V0 != 0);
				c.V0 = 1;
				a.WriteU16(c.S0 + 44, (ushort)(c.V0));
				return true;
			}

			void MoveAndDraw() {
				// Uses the signed offset-6 value from the caller; only while it is negative is
				// -32768 added to the velocity at offset 12 each frame.
				bool rising = (int)c.V1 < 0;
				c.V1 = (uint)(4294934528u);
				if (rising) {
					c.V0 = (uint)(a.ReadU32(c.S0 + 12));
					c.V0 = (uint)(c.V0 + c.V1);
					a.WriteU32(c.S0 + 12, (uint)(c.V0));
				}
				// Both angles advance by 96 per frame and wrap at 16 bits; the value at 124 drives
				// the cosine and sine offsets below.
				c.V0 = (uint)(a.ReadU16(c.S0 + 124));
				c.A1 = (uint)(a.ReadU32(c.S0 + 12));
				c.V1 = (uint)(a.ReadU16(c.S0 + 126));
				c.V0 = (uint)(c.V0 + 96);
				a.WriteU16(c.S0 + 124, (ushort)(c.V0));
				c.A0 = (uint)(short)a.ReadU16(c.S0 + 124);
				c.V0 = (uint)(a.ReadU32(c.S0 + 4));
				c.V1 = (uint)(c.V1 + 96);
				a.WriteU16(c.S0 + 126, (ushort)(c.V1));
				c.V0 = (uint)(c.V0 + c.A1);
				a.WriteU32(c.S0 + 4, (uint)(c.V0));
				c.RA = 2149372932u;
				SoTN_main.rcos(c, m);
				// Computes -(cos*96)>>12: a cosine of 4096 gives 393216, negated and shifted to
				// -96, stored as the X translation at SP+56.
				c.V1 = (uint)(c.V0 << 1);
				c.V1 = (uint)(c.V1 + c.V0);
				c.V1 = (uint)(c.V1 << 5);
				c.V1 = (uint)(0u - c.V1);
				c.V1 = (uint)((int)c.V1 >> 12);
				a.WriteU32(c.SP + 56, (uint)(c.V1));
				// The Y translation is the signed offset-6 value minus 128, and the Z translation
				// is (sin*96)>>12 + 384.
				c.V0 = (uint)(short)a.ReadU16(c.S0 + 6);
				c.V0 = (uint)(c.V0 - 128);
				a.WriteU32(c.SP + 60, (uint)(c.V0));
				c.A0 = (uint)(short)a.ReadU16(c.S0 + 124);
				c.RA = 2149372984u;
				SoTN_main.rsin(c, m);
				c.V1 = (uint)(c.V0 << 1);
				c.V1 = (uint)(c.V1 + c.V0);
				c.V1 = (uint)(c.V1 << 5);
				c.V1 = (uint)((int)c.V1 >> 12);
				c.V1 = (uint)(c.V1 + 384);
				a.WriteU32(c.SP + 64, (uint)(c.V1));
				c.V1 = (uint)(a.ReadU16(c.S0 + 126));
				c.V0 = 64;
				// The rotation angles at SP+48..52 are (0, value at 126, 64), so only the middle
				// angle changes between frames.
				a.WriteU16(c.SP + 52, (ushort)(c.V0));
				a.WriteU16(c.SP + 48, (ushort)(0));
				a.WriteU16(c.SP + 50, (ushort)(c.V1));
				c.A0 = (uint)(short)a.ReadU16(c.S0 + 2);
				c.A1 = 120;
				c.RA = 2149373040u;
				SoTN_main.SetGeomOffset(c, m);
				c.T8 = 320;
				ZalriVel.Runtime.Gte.WriteControl(26, c.T8);
				c.A0 = (uint)(c.SP + 48);
				c.A1 = (uint)(c.SP + 16);
				c.RA = 2149373060u;
				// RotMatrix builds a matrix at SP+16 from the angles, and TransMatrix adds the
				// translation vector at SP+56 to it.
				SoTN_main.RotMatrix(c, m);
				c.A0 = (uint)(c.SP + 16);
				c.A1 = (uint)(c.SP + 56);
				c.RA = 2149373072u;
				SoTN_main.TransMatrix(c, m);
				// Loads the eight words of the matrix at SP+16 into GTE control registers 0 to 7
				// before any projection.
				c.V0 = (uint)(c.SP + 16);
				c.T4 = (uint)(a.ReadU32(c.V0 + 0));
				c.T5 = (uint)(a.ReadU32(c.V0 + 4));
				ZalriVel.Runtime.Gte.WriteControl(0, c.T4, 2149373084u);
				ZalriVel.Runtime.Gte.WriteControl(1, c.T5, 2149373088u);
				c.T4 = (uint)(a.ReadU32(c.V0 + 8));
				c.T5 = (uint)(a.ReadU32(c.V0 + 12));
				c.T6 = (uint)(a.ReadU32(c.V0 + 16));
				ZalriVel.Runtime.Gte.WriteControl(2, c.T4, 2149373104u);
				ZalriVel.Runtime.Gte.WriteControl(3, c.T5, 2149373108u);
				ZalriVel.Runtime.Gte.WriteControl(4, c.T6, 2149373112u);
				c.T4 = (uint)(a.ReadU32(c.V0 + 20));
				c.T5 = (uint)(a.ReadU32(c.V0 + 24));
				ZalriVel.Runtime.Gte.WriteControl(5, c.T4, 2149373124u);
				c.T6 = (uint)(a.ReadU32(c.V0 + 28));
				ZalriVel.Runtime.Gte.WriteControl(6, c.T5, 2149373132u);
				ZalriVel.Runtime.Gte.WriteControl(7, c.T6, 2149373136u);
				// Projects the copied vertex at SP+72; its screen XY goes to the first primitive
				// and its depth, divided by 4, goes to SP+88 for the depth choice below.
				ZalriVel.Runtime.Gte.Write(0, a.ReadU32(c.S1 + 0));
				ZalriVel.Runtime.Gte.Write(1, a.ReadU32(c.S1 + 4));
				ZalriVel.Runtime.Gte.Rtps(12, false);
				c.V1 = (uint)(a.ReadU32(c.S0 + 100));
				c.T0 = (uint)(2149056512u);
				c.T0 = (uint)(c.T0 + 11176);
				LoadPrimPointer();
				c.V0 = (uint)(c.A1 + 8);
				a.WriteU32(c.V0, ZalriVel.Runtime.Gte.Read(14));
				c.V0 = (uint)(c.SP + 88);
				c.T4 = ZalriVel.Runtime.Gte.Read(19);
				c.T4 = (uint)((int)c.T4 >> 2);
				a.WriteU32(c.V0, (uint)(c.T4));
				c.T1 = 0;
				c.T4 = 4;
				c.T3 = 8;
				// Offsets 16 and 18 of the entity receive the projected screen point minus the
				// entity's own X (offset 2) and Y (offset 6).
				c.V0 = (uint)(a.ReadU16(c.A1 + 8));
				c.V1 = (uint)(a.ReadU16(c.S0 + 2));
				c.T2 = (uint)(c.SP + 92);
				c.V0 = (uint)(c.V0 - c.V1);
				a.WriteU16(c.S0 + 16, (ushort)(c.V0));
				c.V0 = (uint)(a.ReadU16(c.A1 + 10));
				c.V1 = (uint)(a.ReadU16(c.S0 + 6));
				c.A2 = (uint)(c.T0 + 8);
				c.V0 = (uint)(c.V0 - c.V1);
				a.WriteU16(c.S0 + 18, (ushort)(c.V0));
				// Every 16-byte entry at T0 holds four vertex pointers: words 0, 1 and 3 are
				// projected together, and word 2 only when the face is visible.
				do {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.T9 = (uint)(a.ReadU32(c.T0 + 0));
					c.T7 = (uint)(a.ReadU32(c.A2 - 4));
					c.T8 = (uint)(a.ReadU32(c.A2 + 4));
					ZalriVel.Runtime.Gte.Write(0, a.ReadU32(c.T9 + 0));
					ZalriVel.Runtime.Gte.Write(1, a.ReadU32(c.T9 + 4));
					ZalriVel.Runtime.Gte.Write(2, a.ReadU32(c.T7 + 0));
					ZalriVel.Runtime.Gte.Write(3, a.ReadU32(c.T7 + 4));
					ZalriVel.Runtime.Gte.Write(4, a.ReadU32(c.T8 + 0));
					ZalriVel.Runtime.Gte.Write(5, a.ReadU32(c.T8 + 4));
					// Nclip leaves the winding sign in data register 24, which is copied to SP+92
					// and tested below.
					ZalriVel.Runtime.Gte.Rtpt(12, false);
					c.A3 = (uint)(a.ReadU32(c.A2 + 0));
					a.WriteU8(c.A1 + 7, (byte)(c.T4));
					ZalriVel.Runtime.Gte.Nclip();
					a.WriteU16(c.A1 + 50, (ushort)(c.T3));
					a.WriteU32(c.T2, ZalriVel.Runtime.Gte.Read(24));
					c.V0 = (uint)(a.ReadU32(c.SP + 92));
					c.A0 = (uint)(c.A1 + 8);
					// Faces with a negative winding keep 8 at +50 and their old coordinates;
					// visible ones get three new points, a fourth projected point at +44 and 0 at
					// +50.
					if ((int)c.V0 >= 0) {
						c.V1 = (uint)(c.A1 + 20);
						c.V0 = (uint)(c.A1 + 32);
						a.WriteU32(c.A0, ZalriVel.Runtime.Gte.Read(12));
						a.WriteU32(c.V1, ZalriVel.Runtime.Gte.Read(13));
						a.WriteU32(c.V0, ZalriVel.Runtime.Gte.Read(14));
						ZalriVel.Runtime.Gte.Write(0, a.ReadU32(c.A3 + 0));
						ZalriVel.Runtime.Gte.Write(1, a.ReadU32(c.A3 + 4));
						ZalriVel.Runtime.Gte.Rtps(12, false);
						c.V1 = (uint)(a.ReadU32(c.SP + 88));
						// The value at +38 comes from the single depth at SP+88: below 16 gives
						// 502, below 999 gives 288 minus the depth (100 gives 188), otherwise 16.
						c.V0 = (uint)((int)c.V1 < 16 ? 1 : 0);
						a.WriteU16(c.A1 + 50, (ushort)(0));
						if (c.V0 != 0) {
							c.V0 = 502;
						} else {
							c.V0 = (uint)((int)c.V1 < 999 ? 1 : 0);
							if (c.V0 != 0) {
								c.V0 = 288;
								c.V1 = (uint)(a.ReadU16(c.SP + 88));
								c.V0 = (uint)(c.V0 - c.V1);
							} else {
								c.V0 = 16;
							}
						}
						a.WriteU16(c.A1 + 38, (ushort)(c.V0));
						c.V0 = (uint)(c.A1 + 44);
						a.WriteU32(c.V0, ZalriVel.Runtime.Gte.Read(14));
					}
					c.T1 = (uint)(c.T1 + 1);
					c.A1 = (uint)(a.ReadU32(c.A1 + 0));
					c.A2 = (uint)(c.A2 + 16);
					c.V0 = (uint)((int)c.T1 < 46 ? 1 : 0);
					c.T0 = (uint)(c.T0 + 16);
				} while (c.V0 != 0);
			}

			// Computes base + index*52 through shifts: index 2 gives ((2*3)*4+2)*4 = 104.
			void LoadPrimPointer() {
				c.V0 = (uint)(c.V1 << 1);
				c.V0 = (uint)(c.V0 + c.V1);
				c.V0 = (uint)(c.V0 << 2);
				c.V0 = (uint)(c.V0 + c.V1);
				c.V0 = (uint)(c.V0 << 2);
				c.V1 = (uint)(2148007936u);
				c.V1 = (uint)(c.V1 + 28652);
				c.A1 = (uint)(c.V0 + c.V1);
			}

			// Writes the entry's byte 0 unchanged.
			void StoreU(uint offset) {
				c.V0 = (uint)(a.ReadU8(c.A2 + 0));
				a.WriteU8(c.A1 + offset, (byte)(c.V0));
			}

			// Writes byte 0 plus byte 2, truncated to a byte, so 250 + 10 wraps to 4.
			void StoreUEnd(uint offset) {
				c.V0 = (uint)(a.ReadU8(c.A2 + 0));
				c.V1 = (uint)(a.ReadU8(c.A0 - 1));
				c.V0 = (uint)(c.V0 + c.V1);
				a.WriteU8(c.A1 + offset, (byte)(c.V0));
			}

			// Writes the entry's byte 1 unchanged.
			void StoreV(uint offset) {
				c.V0 = (uint)(a.ReadU8(c.A0 - 2));
				a.WriteU8(c.A1 + offset, (byte)(c.V0));
			}

			// Writes byte 1 plus byte 3, truncated to a byte.
			void StoreVEnd(uint offset) {
				c.V0 = (uint)(a.ReadU8(c.A0 - 2));
				c.V1 = (uint)(a.ReadU8(c.A0 + 0));
				c.V0 = (uint)(c.V0 + c.V1);
				a.WriteU8(c.A1 + offset, (byte)(c.V0));
			}
		}
	}
}
