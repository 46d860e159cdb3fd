/*
 * Supplies MessagePack formatters for the Tomate model classes, their nested enums, three
 * System.Drawing enums and four List types, and hands them out through a single resolver. A caller
 * asks the resolver for a formatter of T. A per-T static cache then asks a helper once, and the
 * helper maps the runtime type to a case number in a dictionary and builds the matching formatter,
 * or yields null for any type outside that table. Small value-like classes are written as
 * positional arrays, the rest as maps keyed by member name, and enums as their Int32 value.
 * Members nested inside an object are resolved through options.Resolver at call time, so that
 * resolver must be able to supply every type used inside these objects.
 */
namespace MessagePack
{
    /// <summary>
    /// Resolves only the 25 types listed in the helper's table. For any other type GetFormatter
    /// yields null, which lets a composite resolver fall through to the next resolver in its chain
    /// instead of failing here. The type is reached only through Instance, because the constructor
    /// is private.
    /// </summary>
    internal class GeneratedMessagePackResolver : global::MessagePack.IFormatterResolver
    {
        /// <summary>
        /// One shared instance is enough because the resolver keeps no state of its own; all
        /// caching lives in the static FormatterCache&lt;T&gt; classes, which are shared by every
        /// caller in the process.
        /// </summary>
        public static readonly global::MessagePack.IFormatterResolver Instance = new GeneratedMessagePackResolver();

        /// <summary>
        /// Private, so Instance stays the only object of this type and every caller shares the same
        /// static caches.
        /// </summary>
        private GeneratedMessagePackResolver()
        {

        }

        /// <summary>
        /// On the first call for a given T, reading the field runs FormatterCache&lt;T&gt;'s static
        /// constructor, which does the dictionary lookup and builds the formatter. Every later call
        /// for the same T is a plain static field read. For an unsupported T the result is null
        /// rather than an exception.
        /// </summary>
        public global::MessagePack.Formatters.IMessagePackFormatter<T> GetFormatter<T>()
        {
            // Returns null for types the helper does not know, so callers that need a formatter
            // must check the result or use a resolver chain that can supply one elsewhere.
            return FormatterCache<T>.Formatter;
        }

        // generic cache
        private static class FormatterCache<T>
        {
            /// <summary>
            /// The runtime keeps one copy of this field per closed T, so each type is looked up and
            /// built at most once per process. The field stays null when the helper has no
            /// formatter for T.
            /// </summary>
            internal static readonly global::MessagePack.Formatters.IMessagePackFormatter<T> Formatter;

            /// <summary>
            /// The runtime runs this static constructor once per T, before the first read of
            /// Formatter and under its type-initialization lock. Concurrent first requests for the
            /// same T therefore do not build two formatters or see a half-set field.
            /// </summary>
            static FormatterCache()
            {
                // The helper works on a runtime Type and returns object, because it chooses a
                // branch by switching on a number and cannot name T statically. The cast back to
                // the generic interface happens here.
                var f = GeneratedMessagePackResolverGetFormatterHelper.GetFormatter(typeof(T));

                // When the helper found nothing, the assignment is skipped and Formatter keeps its
                // default null, which GetFormatter then passes on unchanged.
                if (f != null)
                {
                    // The cast holds because each switch branch in the helper builds a formatter
                    // whose type argument is exactly the type that was looked up. A dictionary
                    // entry pointing at the wrong case number would make this cast throw during
                    // type initialization.
                    Formatter = (global::MessagePack.Formatters.IMessagePackFormatter<T>)f;
                }
            }
        }

        /// <summary>
        /// Maps a runtime Type to a newly built formatter. It is called only from
        /// FormatterCache&lt;T&gt;, so each branch runs at most once per type.
        /// </summary>
        private static class GeneratedMessagePackResolverGetFormatterHelper
        {
            /// <summary>
            /// Maps each supported closed type to the case number used by GetFormatter's switch.
            /// Keys and case numbers must stay in step. A type registered here without a matching
            /// branch falls to the switch's default and yields null.
            /// </summary>
            private static readonly global::System.Collections.Generic.Dictionary<global::System.Type, int> closedTypeLookup;

            /// <summary>
            /// Fills the table once, before the helper is first used. It is read-only afterwards,
            /// which makes concurrent TryGetValue calls from different FormatterCache initializers
            /// workable.
            /// </summary>
            static GeneratedMessagePackResolverGetFormatterHelper()
            {
                // The capacity of 25 matches the 25 entries, numbered 0 to 24, so the dictionary
                // never resizes. Lookup is by exact Type: a List of another element type, an array
                // of these classes, or a class derived from one of them is not in the table and
                // yields null.
                closedTypeLookup = new global::System.Collections.Generic.Dictionary<global::System.Type, int>(25)
                {
                    { typeof(global::System.Collections.Generic.List<global::Tomate.CustomData>), 0 },
                    { typeof(global::System.Collections.Generic.List<global::Tomate.ImgData>), 1 },
                    { typeof(global::System.Collections.Generic.List<global::Tomate.PageData>), 2 },
                    { typeof(global::System.Collections.Generic.List<global::Tomate.Variable>), 3 },
                    { typeof(global::Tomate.ImgData.Align), 4 },
                    { typeof(global::Tomate.ImgData.AlignV), 5 },
                    { typeof(global::Tomate.ImgData.ItemType), 6 },
                    { typeof(global::System.Drawing.FontStyle), 7 },
                    { typeof(global::System.Drawing.Drawing2D.DashStyle), 8 },
                    { typeof(global::System.Drawing.Drawing2D.LineJoin), 9 },
                    { typeof(global::Tomate.BitmapData), 10 },
                    { typeof(global::Tomate.ColorData), 11 },
                    { typeof(global::Tomate.CustomData), 12 },
                    { typeof(global::Tomate.FontData), 13 },
                    { typeof(global::Tomate.Fonts), 14 },
                    { typeof(global::Tomate.FormData2), 15 },
                    { typeof(global::Tomate.ImgData), 16 },
                    { typeof(global::Tomate.OptionData), 17 },
                    { typeof(global::Tomate.PageData), 18 },
                    { typeof(global::Tomate.Pages), 19 },
                    { typeof(global::Tomate.PointData), 20 },
                    { typeof(global::Tomate.PointFData), 21 },
                    { typeof(global::Tomate.SizeData), 22 },
                    { typeof(global::Tomate.Variable), 23 },
                    { typeof(global::Tomate.WindowData), 24 },
                };
            }

            /// <summary>
            /// Returns a new formatter for a known type or null for an unknown one. The only caller
            /// shown is FormatterCache&lt;T&gt;, which keeps the result, so the new allocation per
            /// call does not repeat for the same type.
            /// </summary>
            internal static object GetFormatter(global::System.Type t)
            {
                int key;
                // An unknown type returns null at once, so the switch is entered only with a
                // number taken from the table.
                if (!closedTypeLookup.TryGetValue(t, out key)) return null;

                // The case numbers mirror the values in closedTypeLookup. Default is reached only
                // if a number exists in the table without a branch here.
                switch (key)
                {
                    // The four list cases use the library's ListFormatter, which writes an array
                    // of elements and fetches the element formatter from options.Resolver at call
                    // time. The CustomData, ImgData, PageData and Variable formatters therefore
                    // must be reachable through that resolver as well.
                    case 0: return new MessagePack.Formatters.ListFormatter<global::Tomate.CustomData>();
                    case 1: return new MessagePack.Formatters.ListFormatter<global::Tomate.ImgData>();
                    case 2: return new MessagePack.Formatters.ListFormatter<global::Tomate.PageData>();
                    case 3: return new MessagePack.Formatters.ListFormatter<global::Tomate.Variable>();
                    // Enum cases build formatters from the nested classes further down. Their
                    // containing classes mirror each enum's namespace and declaring type, so a
                    // formatter's full name shows which enum it handles.
                    case 4: return new GeneratedMessagePackResolver.Tomate.ImgData.AlignFormatter();
                    case 5: return new GeneratedMessagePackResolver.Tomate.ImgData.AlignVFormatter();
                    case 6: return new GeneratedMessagePackResolver.Tomate.ImgData.ItemTypeFormatter();
                    case 7: return new GeneratedMessagePackResolver.System.Drawing.FontStyleFormatter();
                    case 8: return new GeneratedMessagePackResolver.System.Drawing.Drawing2D.DashStyleFormatter();
                    case 9: return new GeneratedMessagePackResolver.System.Drawing.Drawing2D.LineJoinFormatter();
                    // Class cases build the per-class formatters defined under the nested Tomate
                    // class. Each is stateless, so one instance per type, as kept by the cache,
                    // can serve all callers.
                    case 10: return new GeneratedMessagePackResolver.Tomate.BitmapDataFormatter();
                    case 11: return new GeneratedMessagePackResolver.Tomate.ColorDataFormatter();
                    case 12: return new GeneratedMessagePackResolver.Tomate.CustomDataFormatter();
                    case 13: return new GeneratedMessagePackResolver.Tomate.FontDataFormatter();
                    case 14: return new GeneratedMessagePackResolver.Tomate.FontsFormatter();
                    case 15: return new GeneratedMessagePackResolver.Tomate.FormData2Formatter();
                    case 16: return new GeneratedMessagePackResolver.Tomate.ImgDataFormatter();
                    case 17: return new GeneratedMessagePackResolver.Tomate.OptionDataFormatter();
                    case 18: return new GeneratedMessagePackResolver.Tomate.PageDataFormatter();
                    case 19: return new GeneratedMessagePackResolver.Tomate.PagesFormatter();
                    case 20: return new GeneratedMessagePackResolver.Tomate.PointDataFormatter();
                    case 21: return new GeneratedMessagePackResolver.Tomate.PointFDataFormatter();
                    case 22: return new GeneratedMessagePackResolver.Tomate.SizeDataFormatter();
                    case 23: return new GeneratedMessagePackResolver.Tomate.VariableFormatter();
                    case 24: return new GeneratedMessagePackResolver.Tomate.WindowDataFormatter();
                    default: return null;
                }
            }
        }

        /// <summary>
        /// Groups the formatters for the Tomate model types and holds no members of its own. Inside
        /// GeneratedMessagePackResolver the bare name Tomate refers to this nested class, which is
        /// why the model types are written with the global:: prefix throughout.
        /// </summary>
        internal class Tomate
        {
            /// <summary>
            /// Writes BitmapData as an array with a single element at position 0, the image bytes.
            /// The position, not a name, identifies the member, so moving it breaks existing data.
            /// </summary>
            internal sealed class BitmapDataFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::Tomate.BitmapData>
            {

                /// <summary>
                /// A null object becomes nil so that Deserialize can return null for it. Otherwise
                /// a one-element array header is followed by the byte payload.
                /// </summary>
                public void Serialize(ref MessagePackWriter writer, global::Tomate.BitmapData value, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (value == null)
                    {
                        writer.WriteNil();
                        return;
                    }

                    // The header count must equal the number of values written after it; a reader
                    // trusts this count to know where the object ends.
                    writer.WriteArrayHeader(1);
                    // The byte array overload writes a MessagePack binary value and writes nil
                    // when the array is null, which the reading side turns back into null.
                    writer.Write(value.ImageData);
                }

                public global::Tomate.BitmapData Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                {
                    // TryReadNil consumes a nil token and returns true. Otherwise it leaves the
                    // reader where it was, so the array header is read next.
                    if (reader.TryReadNil())
                    {
                        // A nil on the wire becomes null, matching the nil written for a null
                        // object.
                        return null;
                    }

                    // DepthStep increments reader.Depth and throws when the options' maximum
                    // object graph depth is exceeded. The matching Depth-- before the return keeps
                    // the count balanced, so sibling objects at the same level are measured from
                    // the same depth.
                    options.Security.DepthStep(ref reader);
                    // The length stored in the data drives the loop, not the one element this
                    // formatter writes, so both shorter and longer arrays are accepted.
                    var length = reader.ReadArrayHeader();
                    // Members that the input array does not supply keep whatever the BitmapData
                    // constructor set.
                    var result = new global::Tomate.BitmapData();

                    // Example: an input array of length 3 sets ImageData from element 0 and skips
                    // elements 1 and 2. An array of length 0 leaves ImageData at its constructor
                    // value.
                    for (int i = 0; i < length; i++)
                    {
                        switch (i)
                        {
                            case 0:
                                // ReadBytes returns a nullable sequence that points into the
                                // reader's buffer. GetArrayFromNullableSequence gives null when
                                // the element was nil and otherwise a new array holding a copy of
                                // the bytes, so the result outlives the buffer.
                                result.ImageData = MessagePack.Internal.CodeGenHelpers.GetArrayFromNullableSequence(reader.ReadBytes());
                                break;
                            default:
                                // Skip reads past exactly one value of any kind, including nested
                                // arrays or maps, which keeps the reader aligned on the next
                                // element.
                                reader.Skip();
                                break;
                        }
                    }
                    // Undoes the DepthStep taken on entry, once the whole array has been consumed.
                    reader.Depth--;
                    return result;
                }
            }

            /// <summary>
            /// Writes ColorData as a four-element array in the order A, R, G, B. The position is
            /// the only link between a value and its member, so reordering the writes or the cases
            /// below would swap channels in existing data.
            /// </summary>
            internal sealed class ColorDataFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::Tomate.ColorData>
            {

                public void Serialize(ref MessagePackWriter writer, global::Tomate.ColorData value, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (value == null)
                    {
                        writer.WriteNil();
                        return;
                    }

                    // The header count of 4 must stay equal to the four writes that follow.
                    writer.WriteArrayHeader(4);
                    // Each byte channel is written as the smallest MessagePack integer form that
                    // holds its value.
                    writer.Write(value.A);
                    writer.Write(value.R);
                    writer.Write(value.G);
                    writer.Write(value.B);
                }

                /// <summary>
                /// Reads the positional array back. Missing trailing positions keep the ColorData
                /// constructor's values, and extra positions are skipped.
                /// </summary>
                public global::Tomate.ColorData Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (reader.TryReadNil())
                    {
                        return null;
                    }

                    // Depth is raised before the header is read and lowered after the loop, so
                    // nested values inside skipped elements are counted one level deeper.
                    options.Security.DepthStep(ref reader);
                    var length = reader.ReadArrayHeader();
                    var result = new global::Tomate.ColorData();

                    // Example: a two-element array [255, 10] sets A to 255 and R to 10, while G
                    // and B keep the defaults from new ColorData().
                    for (int i = 0; i < length; i++)
                    {
                        switch (i)
                        {
                            case 0:
                                // ReadByte accepts any integer encoding but throws an
                                // OverflowException when the value does not fit in 0 to 255, so
                                // for example 300 or -1 at this position fails the whole read.
                                result.A = reader.ReadByte();
                                break;
                            case 1:
                                result.R = reader.ReadByte();
                                break;
                            case 2:
                                result.G = reader.ReadByte();
                                break;
                            case 3:
                                result.B = reader.ReadByte();
                                break;
                            default:
                                reader.Skip();
                                break;
                        }
                    }
                    reader.Depth--;
                    return result;
                }
            }

            /// <summary>
            /// Writes CustomData as a map in which each member is a string key followed by its
            /// value. On reading, the keys may come in any order and unknown keys are skipped, so
            /// members can be added without breaking older data.
            /// </summary>
            internal sealed class CustomDataFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::Tomate.CustomData>
            {

                public void Serialize(ref MessagePackWriter writer, global::Tomate.CustomData value, global::MessagePack.MessagePackSerializerOptions options)
                {
                    // A null object is written as nil, and the reading side returns null for it.
                    if (value == null)
                    {
                        writer.WriteNil();
                        return;
                    }

                    // Strings go through the resolver's string formatter, which writes nil for a
                    // null string and reads it back as null.
                    var formatterResolver = options.Resolver;
                    // The header count of 8 must equal the eight key/value pairs written below.
                    // Adding or removing a member means changing both, or the reader pairs keys
                    // with the wrong values for everything after it.
                    writer.WriteMapHeader(8);
                    // WriteRaw copies precomputed bytes that already include the string header, so
                    // the key costs no encoding work at run time.
                    writer.WriteRaw(GetSpan_Name()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Name, options);
                    writer.WriteRaw(GetSpan_Description()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Description, options);
                    writer.WriteRaw(GetSpan_Size()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Size, options);
                    writer.WriteRaw(GetSpan_Test()); // write key as utf8
                    // Test is written as a MessagePack boolean and read back with ReadBoolean.
                    writer.Write(value.Test);
                    writer.WriteRaw(GetSpan_data()); // write key as utf8
                    // data is written as binary through the byte array overload, or as nil when
                    // null, matching the GetArrayFromNullableSequence read on the other side.
                    writer.Write(value.data);
                    writer.WriteRaw(GetSpan_FilePath()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.FilePath, options);
                    writer.WriteRaw(GetSpan_isDefault()); // write key as utf8
                    // isDefault is written with the integer overload and read back with ReadInt32.
                    writer.Write(value.isDefault);
                    writer.WriteRaw(GetSpan_index()); // write key as utf8
                    writer.Write(value.index);
                }

                /// <summary>
                /// Members not found in the input keep the values set by the CustomData
                /// constructor. A key that appears twice leaves the later value, because each match
                /// simply assigns again.
                /// </summary>
                public global::Tomate.CustomData Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (reader.TryReadNil())
                    {
                        return null;
                    }

                    options.Security.DepthStep(ref reader);
                    // The resolver is taken from the options once and reused for every string
                    // member in the loop.
                    var formatterResolver = options.Resolver;
                    // ReadMapHeader returns the pair count, and each loop pass must consume
                    // exactly one key and one value to stay aligned.
                    var length = reader.ReadMapHeader();
                    var ____result = new global::Tomate.CustomData();

                    for (int i = 0; i < length; i++)
                    {
                        // ReadStringSpan returns the key's UTF-8 bytes without the string header.
                        // The switch on its length narrows the candidates before any content is
                        // compared.
                        var stringKey = MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                        switch (stringKey.Length)
                        {
                            case 4:
                                // AutomataKeyGen.GetKey reads up to eight bytes from the front of
                                // the span into a ulong and slices them off the span. A four-byte
                                // key is consumed whole here and matched against one constant per
                                // four-byte member.
                                switch (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 1701667150UL:
                                        ____result.Name = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                        // The value has already been read, so continue jumps past
                                        // the reader.Skip at the bottom of the loop.
                                        continue;
                                    case 1635017060UL:
                                        ____result.data = MessagePack.Internal.CodeGenHelpers.GetArrayFromNullableSequence(reader.ReadBytes());
                                        continue;
                                    case 1702521171UL:
                                        ____result.Size = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                        continue;
                                    case 1953719636UL:
                                        ____result.Test = reader.ReadBoolean();
                                        continue;
                                }
                                // A four-byte key with no matching constant leaves the switch and
                                // reaches reader.Skip, which discards its value.
                                break;
                            case 5:
                                // Only one member has a five-byte key, so a single comparison is
                                // enough.
                                if (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 517097156201UL)
                                {
                                    ____result.index = reader.ReadInt32();
                                    continue;
                                }
                                break;
                            case 8:
                                // Eight bytes fit one ulong, so a single GetKey covers the whole
                                // key.
                                if (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 7526747875169823046UL)
                                {
                                    ____result.FilePath = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                    continue;
                                }
                                break;
                            case 9:
                                // Keys longer than eight bytes are compared byte by byte with the
                                // stored key span. Slice(1) drops that span's leading header byte
                                // so it lines up with the header-less key returned by
                                // ReadStringSpan.
                                if (global::System.MemoryExtensions.SequenceEqual(stringKey, GetSpan_isDefault().Slice(1)))
                                {
                                    ____result.isDefault = reader.ReadInt32();
                                    continue;
                                }
                                break;
                            case 11:
                                // The same sliced comparison is used for the longest key of this
                                // class.
                                if (global::System.MemoryExtensions.SequenceEqual(stringKey, GetSpan_Description().Slice(1)))
                                {
                                    ____result.Description = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                    continue;
                                }
                                break;
                        }
                        // Reached for an unknown key, or for a known name arriving with an
                        // unexpected length. It discards the value, so maps written with extra
                        // members still read.
                        reader.Skip();
                    }

                    // Balances the DepthStep taken on entry, after all pairs have been consumed.
                    reader.Depth--;
                    return ____result;
                }

                /// <summary>
                /// Each key span holds the MessagePack string header byte followed by the key's
                /// UTF-8 bytes. WriteRaw writes the whole span, and the long-key comparisons in
                /// Deserialize use it with the header sliced off.
                /// </summary>
                private static global::System.ReadOnlySpan<byte> GetSpan_Name() { return new byte[5] { 164, 78, 97, 109, 101 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_Description() { return new byte[12] { 171, 68, 101, 115, 99, 114, 105, 112, 116, 105, 111, 110 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_Size() { return new byte[5] { 164, 83, 105, 122, 101 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_Test() { return new byte[5] { 164, 84, 101, 115, 116 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_data() { return new byte[5] { 164, 100, 97, 116, 97 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_FilePath() { return new byte[9] { 168, 70, 105, 108, 101, 80, 97, 116, 104 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_isDefault() { return new byte[10] { 169, 105, 115, 68, 101, 102, 97, 117, 108, 116 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_index() { return new byte[6] { 165, 105, 110, 100, 101, 120 }; }
            }

            /// <summary>
            /// Writes FontData as a four-element array: family string, size, style enum and name
            /// string, at positions 0 to 3.
            /// </summary>
            internal sealed class FontDataFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::Tomate.FontData>
            {

                public void Serialize(ref MessagePackWriter writer, global::Tomate.FontData value, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (value == null)
                    {
                        writer.WriteNil();
                        return;
                    }

                    var formatterResolver = options.Resolver;
                    writer.WriteArrayHeader(4);
                    // Strings at positions 0 and 3 go through the resolver, so a null string
                    // becomes nil and reads back as null.
                    formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.FontFamily, options);
                    // Size is written with the float overload and read back with ReadSingle.
                    writer.Write(value.Size);
                    // Style goes through the resolver, which, when it includes this class, returns
                    // the FontStyleFormatter further down and writes the enum's Int32 value.
                    formatterResolver.GetFormatterWithVerify<global::System.Drawing.FontStyle>().Serialize(ref writer, value.Style, options);
                    formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Name, options);
                }

                /// <summary>
                /// The same positional read as ColorData. Values are assigned by their index in the
                /// input, never by name.
                /// </summary>
                public global::Tomate.FontData Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (reader.TryReadNil())
                    {
                        return null;
                    }

                    options.Security.DepthStep(ref reader);
                    var formatterResolver = options.Resolver;
                    var length = reader.ReadArrayHeader();
                    var ____result = new global::Tomate.FontData();

                    // Example: a three-element array from data written before Name existed sets
                    // FontFamily, Size and Style, and leaves Name at its constructor default.
                    for (int i = 0; i < length; i++)
                    {
                        switch (i)
                        {
                            case 0:
                                ____result.FontFamily = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                break;
                            case 1:
                                ____result.Size = reader.ReadSingle();
                                break;
                            case 2:
                                ____result.Style = formatterResolver.GetFormatterWithVerify<global::System.Drawing.FontStyle>().Deserialize(ref reader, options);
                                break;
                            case 3:
                                ____result.Name = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                break;
                            default:
                                reader.Skip();
                                break;
                        }
                    }
                    reader.Depth--;
                    return ____result;
                }
            }

            /// <summary>
            /// Stores no members of Fonts: a non-null value is written as an empty array, and
            /// reading returns a new Fonts built by its constructor.
            /// </summary>
            internal sealed class FontsFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::Tomate.Fonts>
            {

                public void Serialize(ref MessagePackWriter writer, global::Tomate.Fonts value, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (value == null)
                    {
                        writer.WriteNil();
                        return;
                    }

                    // An empty array header is the whole body of a non-null Fonts.
                    writer.WriteArrayHeader(0);
                }

                public global::Tomate.Fonts Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (reader.TryReadNil())
                    {
                        return null;
                    }

                    // Skips whatever value follows, whether the empty array written above or any
                    // other value, and then builds a new Fonts. This path does not call DepthStep
                    // and leaves reader.Depth unchanged.
                    reader.Skip();
                    var ____result = new global::Tomate.Fonts();
                    return ____result;
                }
            }

            /// <summary>
            /// Writes FormData2 as a map of eleven pairs: positions and sizes as nested PointData
            /// and SizeData, four Int32 values and an array of short.
            /// </summary>
            internal sealed class FormData2Formatter : global::MessagePack.Formatters.IMessagePackFormatter<global::Tomate.FormData2>
            {

                public void Serialize(ref MessagePackWriter writer, global::Tomate.FormData2 value, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (value == null)
                    {
                        writer.WriteNil();
                        return;
                    }

                    var formatterResolver = options.Resolver;
                    // The header count of 11 must equal the pairs written below.
                    writer.WriteMapHeader(11);
                    writer.WriteRaw(GetSpan_WinLoc()); // write key as utf8
                    // Nested PointData and SizeData values go through the resolver to their array
                    // formatters, so a null member is written as nil and read back as null.
                    formatterResolver.GetFormatterWithVerify<global::Tomate.PointData>().Serialize(ref writer, value.WinLoc, options);
                    writer.WriteRaw(GetSpan_WinSize()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::Tomate.SizeData>().Serialize(ref writer, value.WinSize, options);
                    writer.WriteRaw(GetSpan_SD1()); // write key as utf8
                    writer.Write(value.SD1);
                    writer.WriteRaw(GetSpan_SD2()); // write key as utf8
                    writer.Write(value.SD2);
                    writer.WriteRaw(GetSpan_SD3()); // write key as utf8
                    writer.Write(value.SD3);
                    writer.WriteRaw(GetSpan_SD4()); // write key as utf8
                    writer.Write(value.SD4);
                    writer.WriteRaw(GetSpan_FntSelLoc()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::Tomate.PointData>().Serialize(ref writer, value.FntSelLoc, options);
                    writer.WriteRaw(GetSpan_FntSelSize()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::Tomate.SizeData>().Serialize(ref writer, value.FntSelSize, options);
                    writer.WriteRaw(GetSpan_SshLoc()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::Tomate.PointData>().Serialize(ref writer, value.SshLoc, options);
                    writer.WriteRaw(GetSpan_SshSize()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::Tomate.SizeData>().Serialize(ref writer, value.SshSize, options);
                    writer.WriteRaw(GetSpan_Code()); // write key as utf8
                    // The short array goes through the resolver's array formatter, which writes
                    // nil for a null array.
                    formatterResolver.GetFormatterWithVerify<short[]>().Serialize(ref writer, value.Code, options);
                }

                /// <summary>
                /// Members absent from the map keep the FormData2 constructor's values, and an
                /// unknown key has its value skipped.
                /// </summary>
                public global::Tomate.FormData2 Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (reader.TryReadNil())
                    {
                        return null;
                    }

                    options.Security.DepthStep(ref reader);
                    var formatterResolver = options.Resolver;
                    var length = reader.ReadMapHeader();
                    var ____result = new global::Tomate.FormData2();

                    for (int i = 0; i < length; i++)
                    {
                        var stringKey = MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                        switch (stringKey.Length)
                        {
                            // Three-byte keys are read whole by one GetKey. The four SD keys share
                            // this length and are told apart by their full ulong values.
                            case 3:
                                switch (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 3228755UL:
                                        ____result.SD1 = reader.ReadInt32();
                                        continue;
                                    case 3294291UL:
                                        ____result.SD2 = reader.ReadInt32();
                                        continue;
                                    case 3359827UL:
                                        ____result.SD3 = reader.ReadInt32();
                                        continue;
                                    case 3425363UL:
                                        ____result.SD4 = reader.ReadInt32();
                                        continue;
                                }
                                break;
                            case 4:
                                // Only one four-byte key exists, so one comparison decides.
                                if (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 1701080899UL)
                                {
                                    ____result.Code = formatterResolver.GetFormatterWithVerify<short[]>().Deserialize(ref reader, options);
                                    continue;
                                }
                                break;
                            case 6:
                                // Two six-byte keys share this length and are distinguished by
                                // their ulong alone.
                                switch (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 109329674433363UL:
                                        ____result.SshLoc = formatterResolver.GetFormatterWithVerify<global::Tomate.PointData>().Deserialize(ref reader, options);
                                        continue;
                                    case 109329674824023UL:
                                        ____result.WinLoc = formatterResolver.GetFormatterWithVerify<global::Tomate.PointData>().Deserialize(ref reader, options);
                                        continue;
                                }
                                break;
                            case 7:
                                // Two seven-byte keys, again fully held in one ulong.
                                switch (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 28563565437285203UL:
                                        ____result.SshSize = formatterResolver.GetFormatterWithVerify<global::Tomate.SizeData>().Deserialize(ref reader, options);
                                        continue;
                                    case 28563565437675863UL:
                                        ____result.WinSize = formatterResolver.GetFormatterWithVerify<global::Tomate.SizeData>().Deserialize(ref reader, options);
                                        continue;
                                }
                                break;
                            case 9:
                                // Nine- and ten-byte keys here are compared byte by byte against
                                // the stored spans with their header byte sliced off.
                                if (global::System.MemoryExtensions.SequenceEqual(stringKey, GetSpan_FntSelLoc().Slice(1)))
                                {
                                    ____result.FntSelLoc = formatterResolver.GetFormatterWithVerify<global::Tomate.PointData>().Deserialize(ref reader, options);
                                    continue;
                                }
                                break;
                            case 10:
                                if (global::System.MemoryExtensions.SequenceEqual(stringKey, GetSpan_FntSelSize().Slice(1)))
                                {
                                    ____result.FntSelSize = formatterResolver.GetFormatterWithVerify<global::Tomate.SizeData>().Deserialize(ref reader, options);
                                    continue;
                                }
                                break;
                        }
                        // Discards the value of any key not matched above.
                        reader.Skip();
                    }

                    // Restores the depth raised on entry.
                    reader.Depth--;
                    return ____result;
                }

                /// <summary>
                /// Key spans for the eleven members, each with its string header byte first, used
                /// both for writing and, sliced, for long-key comparison.
                /// </summary>
                private static global::System.ReadOnlySpan<byte> GetSpan_WinLoc() { return new byte[7] { 166, 87, 105, 110, 76, 111, 99 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_WinSize() { return new byte[8] { 167, 87, 105, 110, 83, 105, 122, 101 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_SD1() { return new byte[4] { 163, 83, 68, 49 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_SD2() { return new byte[4] { 163, 83, 68, 50 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_SD3() { return new byte[4] { 163, 83, 68, 51 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_SD4() { return new byte[4] { 163, 83, 68, 52 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_FntSelLoc() { return new byte[10] { 169, 70, 110, 116, 83, 101, 108, 76, 111, 99 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_FntSelSize() { return new byte[11] { 170, 70, 110, 116, 83, 101, 108, 83, 105, 122, 101 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_SshLoc() { return new byte[7] { 166, 83, 115, 104, 76, 111, 99 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_SshSize() { return new byte[8] { 167, 83, 115, 104, 83, 105, 122, 101 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_Code() { return new byte[5] { 164, 67, 111, 100, 101 }; }
            }

            /// <summary>
            /// Writes ImgData as a map of 33 pairs, the largest in this set. Enum members go
            /// through the resolver to the enum formatters in this class, while colour, point,
            /// size, font and bitmap members go to their own formatters, so one ImgData nests
            /// several objects, each counted by DepthStep when read.
            /// </summary>
            internal sealed class ImgDataFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::Tomate.ImgData>
            {

                public void Serialize(ref MessagePackWriter writer, global::Tomate.ImgData value, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (value == null)
                    {
                        writer.WriteNil();
                        return;
                    }

                    var formatterResolver = options.Resolver;
                    // The header count of 33 must equal the pairs written below. A mismatch makes
                    // the reader pair later keys with the wrong values or run into the next
                    // object.
                    writer.WriteMapHeader(33);
                    writer.WriteRaw(GetSpan_LOCK()); // write key as utf8
                    writer.Write(value.LOCK);
                    writer.WriteRaw(GetSpan_ID()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.ID, options);
                    writer.WriteRaw(GetSpan_X()); // write key as utf8
                    // X, Y, W, H, B, P and S are written as integers and read with ReadInt32,
                    // while V is written and read as a boolean.
                    writer.Write(value.X);
                    writer.WriteRaw(GetSpan_Y()); // write key as utf8
                    writer.Write(value.Y);
                    writer.WriteRaw(GetSpan_W()); // write key as utf8
                    writer.Write(value.W);
                    writer.WriteRaw(GetSpan_H()); // write key as utf8
                    writer.Write(value.H);
                    writer.WriteRaw(GetSpan_V()); // write key as utf8
                    writer.Write(value.V);
                    writer.WriteRaw(GetSpan_B()); // write key as utf8
                    writer.Write(value.B);
                    writer.WriteRaw(GetSpan_P()); // write key as utf8
                    writer.Write(value.P);
                    writer.WriteRaw(GetSpan_S()); // write key as utf8
                    writer.Write(value.S);
                    writer.WriteRaw(GetSpan_Script()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Script, options);
                    writer.WriteRaw(GetSpan_type()); // write key as utf8
                    // The item type goes through the resolver to ItemTypeFormatter, which writes
                    // its Int32 value.
                    formatterResolver.GetFormatterWithVerify<global::Tomate.ImgData.ItemType>().Serialize(ref writer, value.type, options);
                    writer.WriteRaw(GetSpan_index()); // write key as utf8
                    writer.Write(value.index);
                    writer.WriteRaw(GetSpan_linewidth()); // write key as utf8
                    // linewidth is written with the float overload and read with ReadSingle.
                    writer.Write(value.linewidth);
                    writer.WriteRaw(GetSpan_lineStyle()); // write key as utf8
                    // lineStyle and lineJoin go through the resolver to the DashStyle and LineJoin
                    // formatters in the nested System class.
                    formatterResolver.GetFormatterWithVerify<global::System.Drawing.Drawing2D.DashStyle>().Serialize(ref writer, value.lineStyle, options);
                    writer.WriteRaw(GetSpan_lineJoin()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::System.Drawing.Drawing2D.LineJoin>().Serialize(ref writer, value.lineJoin, options);
                    writer.WriteRaw(GetSpan_selected()); // write key as utf8
                    writer.Write(value.selected);
                    writer.WriteRaw(GetSpan_path()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.path, options);
                    writer.WriteRaw(GetSpan_text()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.text, options);
                    writer.WriteRaw(GetSpan_findex()); // write key as utf8
                    writer.Write(value.findex);
                    writer.WriteRaw(GetSpan_align()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::Tomate.ImgData.Align>().Serialize(ref writer, value.align, options);
                    writer.WriteRaw(GetSpan_radius()); // write key as utf8
                    writer.Write(value.radius);
                    writer.WriteRaw(GetSpan_drawline()); // write key as utf8
                    writer.Write(value.drawline);
                    writer.WriteRaw(GetSpan_paint()); // write key as utf8
                    writer.Write(value.paint);
                    writer.WriteRaw(GetSpan_alignV()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::Tomate.ImgData.AlignV>().Serialize(ref writer, value.alignV, options);
                    writer.WriteRaw(GetSpan_locate2()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::Tomate.PointData>().Serialize(ref writer, value.locate2, options);
                    writer.WriteRaw(GetSpan_size2()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::Tomate.SizeData>().Serialize(ref writer, value.size2, options);
                    writer.WriteRaw(GetSpan_ratio2()); // write key as utf8
                    // ratio2 uses the float-based PointFData formatter, unlike locate2, which uses
                    // the integer PointData formatter.
                    formatterResolver.GetFormatterWithVerify<global::Tomate.PointFData>().Serialize(ref writer, value.ratio2, options);
                    writer.WriteRaw(GetSpan_Lcolor2()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::Tomate.ColorData>().Serialize(ref writer, value.Lcolor2, options);
                    writer.WriteRaw(GetSpan_Fcolor2()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::Tomate.ColorData>().Serialize(ref writer, value.Fcolor2, options);
                    writer.WriteRaw(GetSpan_Pcolor2()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::Tomate.ColorData>().Serialize(ref writer, value.Pcolor2, options);
                    writer.WriteRaw(GetSpan_font2()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::Tomate.FontData>().Serialize(ref writer, value.font2, options);
                    writer.WriteRaw(GetSpan_bitmap2()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::Tomate.BitmapData>().Serialize(ref writer, value.bitmap2, options);
                }

                /// <summary>
                /// Members missing from the map keep the ImgData constructor's values, unknown keys
                /// are skipped, and repeated keys leave the later value.
                /// </summary>
                public global::Tomate.ImgData Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (reader.TryReadNil())
                    {
                        return null;
                    }

                    options.Security.DepthStep(ref reader);
                    var formatterResolver = options.Resolver;
                    // The pair count from the data drives the loop, so maps with fewer or more
                    // than 33 pairs are read.
                    var length = reader.ReadMapHeader();
                    var ____result = new global::Tomate.ImgData();

                    for (int i = 0; i < length; i++)
                    {
                        var stringKey = MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                        switch (stringKey.Length)
                        {
                            case 1:
                                // One-byte keys yield one constant each from GetKey, and eight
                                // single-letter members share this length.
                                switch (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 66UL:
                                        ____result.B = reader.ReadInt32();
                                        continue;
                                    case 72UL:
                                        ____result.H = reader.ReadInt32();
                                        continue;
                                    case 80UL:
                                        ____result.P = reader.ReadInt32();
                                        continue;
                                    case 83UL:
                                        ____result.S = reader.ReadInt32();
                                        continue;
                                    case 86UL:
                                        ____result.V = reader.ReadBoolean();
                                        continue;
                                    case 87UL:
                                        ____result.W = reader.ReadInt32();
                                        continue;
                                    case 88UL:
                                        ____result.X = reader.ReadInt32();
                                        continue;
                                    case 89UL:
                                        ____result.Y = reader.ReadInt32();
                                        continue;
                                }
                                // A one-byte key that matches no member leaves the switch and has
                                // its value skipped.
                                break;
                            case 2:
                                if (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 17481UL)
                                {
                                    ____result.ID = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                    continue;
                                }
                                break;
                            case 4:
                                // Four-byte keys are read whole, and four members share this
                                // length.
                                switch (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 1262702412UL:
                                        ____result.LOCK = reader.ReadBoolean();
                                        continue;
                                    case 1701869940UL:
                                        ____result.type = formatterResolver.GetFormatterWithVerify<global::Tomate.ImgData.ItemType>().Deserialize(ref reader, options);
                                        continue;
                                    case 1752457584UL:
                                        ____result.path = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                        continue;
                                    case 1954047348UL:
                                        ____result.text = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                        continue;
                                }
                                break;
                            case 5:
                                // Five-byte keys are read whole, and five members share this
                                // length.
                                switch (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 517097156201UL:
                                        ____result.index = reader.ReadInt32();
                                        continue;
                                    case 474181364833UL:
                                        ____result.align = formatterResolver.GetFormatterWithVerify<global::Tomate.ImgData.Align>().Deserialize(ref reader, options);
                                        continue;
                                    case 500068606320UL:
                                        ____result.paint = reader.ReadBoolean();
                                        continue;
                                    case 216450886003UL:
                                        ____result.size2 = formatterResolver.GetFormatterWithVerify<global::Tomate.SizeData>().Deserialize(ref reader, options);
                                        continue;
                                    case 216701759334UL:
                                        ____result.font2 = formatterResolver.GetFormatterWithVerify<global::Tomate.FontData>().Deserialize(ref reader, options);
                                        continue;
                                }
                                break;
                            case 6:
                                switch (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 128026154263379UL:
                                        ____result.Script = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                        continue;
                                    case 132376871987558UL:
                                        ____result.findex = reader.ReadInt32();
                                        continue;
                                    case 126948116554098UL:
                                        ____result.radius = reader.ReadInt32();
                                        continue;
                                    case 95032181353569UL:
                                        ____result.alignV = formatterResolver.GetFormatterWithVerify<global::Tomate.ImgData.AlignV>().Deserialize(ref reader, options);
                                        continue;
                                    case 55454091993458UL:
                                        ____result.ratio2 = formatterResolver.GetFormatterWithVerify<global::Tomate.PointFData>().Deserialize(ref reader, options);
                                        continue;
                                }
                                break;
                            case 7:
                                // Seven-byte keys fit one ulong. Lcolor2, Fcolor2 and Pcolor2
                                // differ only in their first byte, so their constants differ only
                                // in the lowest byte.
                                switch (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 14185299360051052UL:
                                        ____result.locate2 = formatterResolver.GetFormatterWithVerify<global::Tomate.PointData>().Deserialize(ref reader, options);
                                        continue;
                                    case 14199571721708364UL:
                                        ____result.Lcolor2 = formatterResolver.GetFormatterWithVerify<global::Tomate.ColorData>().Deserialize(ref reader, options);
                                        continue;
                                    case 14199571721708358UL:
                                        ____result.Fcolor2 = formatterResolver.GetFormatterWithVerify<global::Tomate.ColorData>().Deserialize(ref reader, options);
                                        continue;
                                    case 14199571721708368UL:
                                        ____result.Pcolor2 = formatterResolver.GetFormatterWithVerify<global::Tomate.ColorData>().Deserialize(ref reader, options);
                                        continue;
                                    case 14197312586017122UL:
                                        ____result.bitmap2 = formatterResolver.GetFormatterWithVerify<global::Tomate.BitmapData>().Deserialize(ref reader, options);
                                        continue;
                                }
                                break;
                            case 8:
                                // Eight-byte keys fill exactly one ulong.
                                switch (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 7956012582046689644UL:
                                        ____result.lineJoin = formatterResolver.GetFormatterWithVerify<global::System.Drawing.Drawing2D.LineJoin>().Deserialize(ref reader, options);
                                        continue;
                                    case 7234316346692756851UL:
                                        ____result.selected = reader.ReadBoolean();
                                        continue;
                                    case 7308895159849153124UL:
                                        ____result.drawline = reader.ReadBoolean();
                                        continue;
                                }
                                break;
                            case 9:
                                // Nine-byte keys: GetKey consumes the first eight bytes and
                                // selects a candidate, and stringKey[0] then checks the one byte
                                // that remains. Both parts must match before the value is read.
                                switch (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 7816406529811048812UL:
                                        // After GetKey, the span holds only the ninth byte, so
                                        // index 0 is that byte.
                                        if (stringKey[0] == 101)
                                        {
                                            ____result.lineStyle = formatterResolver.GetFormatterWithVerify<global::System.Drawing.Drawing2D.DashStyle>().Deserialize(ref reader, options);
                                            continue;
                                        }
                                        // This break exits only the inner switch. The outer break
                                        // then leads to reader.Skip, so a key whose first eight
                                        // bytes match but whose last byte differs still has its
                                        // value discarded.
                                        break;
                                    case 8386944367594465644UL:
                                        if (stringKey[0] == 104)
                                        {
                                            ____result.linewidth = reader.ReadSingle();
                                            continue;
                                        }
                                        break;
                                }
                                break;
                        }
                        // Discards the value of any key not matched above, keeping the reader on
                        // the next key.
                        reader.Skip();
                    }

                    // Balances the DepthStep taken on entry.
                    reader.Depth--;
                    return ____result;
                }

                /// <summary>
                /// Key spans for all 33 members, each led by its string header byte. They are used
                /// by WriteRaw, and this class's Deserialize matches every key through GetKey
                /// rather than these spans.
                /// </summary>
                private static global::System.ReadOnlySpan<byte> GetSpan_LOCK() { return new byte[5] { 164, 76, 79, 67, 75 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_ID() { return new byte[3] { 162, 73, 68 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_X() { return new byte[2] { 161, 88 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_Y() { return new byte[2] { 161, 89 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_W() { return new byte[2] { 161, 87 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_H() { return new byte[2] { 161, 72 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_V() { return new byte[2] { 161, 86 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_B() { return new byte[2] { 161, 66 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_P() { return new byte[2] { 161, 80 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_S() { return new byte[2] { 161, 83 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_Script() { return new byte[7] { 166, 83, 99, 114, 105, 112, 116 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_type() { return new byte[5] { 164, 116, 121, 112, 101 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_index() { return new byte[6] { 165, 105, 110, 100, 101, 120 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_linewidth() { return new byte[10] { 169, 108, 105, 110, 101, 119, 105, 100, 116, 104 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_lineStyle() { return new byte[10] { 169, 108, 105, 110, 101, 83, 116, 121, 108, 101 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_lineJoin() { return new byte[9] { 168, 108, 105, 110, 101, 74, 111, 105, 110 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_selected() { return new byte[9] { 168, 115, 101, 108, 101, 99, 116, 101, 100 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_path() { return new byte[5] { 164, 112, 97, 116, 104 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_text() { return new byte[5] { 164, 116, 101, 120, 116 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_findex() { return new byte[7] { 166, 102, 105, 110, 100, 101, 120 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_align() { return new byte[6] { 165, 97, 108, 105, 103, 110 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_radius() { return new byte[7] { 166, 114, 97, 100, 105, 117, 115 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_drawline() { return new byte[9] { 168, 100, 114, 97, 119, 108, 105, 110, 101 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_paint() { return new byte[6] { 165, 112, 97, 105, 110, 116 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_alignV() { return new byte[7] { 166, 97, 108, 105, 103, 110, 86 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_locate2() { return new byte[8] { 167, 108, 111, 99, 97, 116, 101, 50 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_size2() { return new byte[6] { 165, 115, 105, 122, 101, 50 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_ratio2() { return new byte[7] { 166, 114, 97, 116, 105, 111, 50 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_Lcolor2() { return new byte[8] { 167, 76, 99, 111, 108, 111, 114, 50 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_Fcolor2() { return new byte[8] { 167, 70, 99, 111, 108, 111, 114, 50 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_Pcolor2() { return new byte[8] { 167, 80, 99, 111, 108, 111, 114, 50 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_font2() { return new byte[6] { 165, 102, 111, 110, 116, 50 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_bitmap2() { return new byte[8] { 167, 98, 105, 116, 109, 97, 112, 50 }; }
            }

            /// <summary>
            /// Writes OptionData as a map of sixteen pairs: mostly Int32 and boolean settings, plus
            /// three strings and one SizeData.
            /// </summary>
            internal sealed class OptionDataFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::Tomate.OptionData>
            {

                public void Serialize(ref MessagePackWriter writer, global::Tomate.OptionData value, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (value == null)
                    {
                        writer.WriteNil();
                        return;
                    }

                    var formatterResolver = options.Resolver;
                    // The header count of 16 must equal the pairs written below.
                    writer.WriteMapHeader(16);
                    writer.WriteRaw(GetSpan_Rotate()); // write key as utf8
                    writer.Write(value.Rotate);
                    writer.WriteRaw(GetSpan_StartPage()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.StartPage, options);
                    writer.WriteRaw(GetSpan_Language()); // write key as utf8
                    // Language is written with the integer overload and read back with ReadInt32.
                    writer.Write(value.Language);
                    writer.WriteRaw(GetSpan_Python()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Python, options);
                    writer.WriteRaw(GetSpan_Sleep()); // write key as utf8
                    writer.Write(value.Sleep);
                    writer.WriteRaw(GetSpan_Brightness()); // write key as utf8
                    writer.Write(value.Brightness);
                    writer.WriteRaw(GetSpan_Volume()); // write key as utf8
                    writer.Write(value.Volume);
                    writer.WriteRaw(GetSpan_FPS()); // write key as utf8
                    writer.Write(value.FPS);
                    writer.WriteRaw(GetSpan_BacklightPath()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.BacklightPath, options);
                    writer.WriteRaw(GetSpan_ScreenMode()); // write key as utf8
                    // ScreenMode is written and read as a boolean.
                    writer.Write(value.ScreenMode);
                    writer.WriteRaw(GetSpan_Size2()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::Tomate.SizeData>().Serialize(ref writer, value.Size2, options);
                    writer.WriteRaw(GetSpan_Pointer()); // write key as utf8
                    writer.Write(value.Pointer);
                    writer.WriteRaw(GetSpan_Rotate90()); // write key as utf8
                    writer.Write(value.Rotate90);
                    writer.WriteRaw(GetSpan_Rotate270()); // write key as utf8
                    writer.Write(value.Rotate270);
                    writer.WriteRaw(GetSpan_BrightnessLow()); // write key as utf8
                    writer.Write(value.BrightnessLow);
                    writer.WriteRaw(GetSpan_BrightnessHigh()); // write key as utf8
                    writer.Write(value.BrightnessHigh);
                }

                /// <summary>
                /// Same map reading as the other classes. The longer keys here need more than one
                /// GetKey call or a byte comparison.
                /// </summary>
                public global::Tomate.OptionData Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (reader.TryReadNil())
                    {
                        return null;
                    }

                    options.Security.DepthStep(ref reader);
                    var formatterResolver = options.Resolver;
                    var length = reader.ReadMapHeader();
                    var ____result = new global::Tomate.OptionData();

                    for (int i = 0; i < length; i++)
                    {
                        var stringKey = MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                        switch (stringKey.Length)
                        {
                            case 3:
                                // Only one three-byte key exists, so one comparison decides.
                                if (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 5460038UL)
                                {
                                    ____result.FPS = reader.ReadInt32();
                                    continue;
                                }
                                break;
                            case 5:
                                switch (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 216450885971UL:
                                        ____result.Size2 = formatterResolver.GetFormatterWithVerify<global::Tomate.SizeData>().Deserialize(ref reader, options);
                                        continue;
                                    case 482737482835UL:
                                        ____result.Sleep = reader.ReadInt32();
                                        continue;
                                }
                                break;
                            case 6:
                                // Three six-byte keys share this length and are told apart by one
                                // ulong.
                                switch (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 111520795881302UL:
                                        ____result.Volume = reader.ReadInt32();
                                        continue;
                                    case 111550525632338UL:
                                        ____result.Rotate = reader.ReadBoolean();
                                        continue;
                                    case 121424772888912UL:
                                        ____result.Python = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                        continue;
                                }
                                break;
                            case 7:
                                if (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 32199698088030032UL)
                                {
                                    ____result.Pointer = reader.ReadBoolean();
                                    continue;
                                }
                                break;
                            case 8:
                                // Two eight-byte keys, each filling one ulong.
                                switch (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 3474920138018680658UL:
                                        ____result.Rotate90 = reader.ReadBoolean();
                                        continue;
                                    case 7306916077306274124UL:
                                        ____result.Language = reader.ReadInt32();
                                        continue;
                                }
                                break;
                            case 9:
                                // Nine-byte keys: the first eight bytes select a candidate and
                                // stringKey[0] checks the remaining byte, as in ImgData.
                                switch (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 3977352971447201618UL:
                                        if (stringKey[0] == 48)
                                        {
                                            ____result.Rotate270 = reader.ReadBoolean();
                                            continue;
                                        }
                                        break;
                                    case 7449323719712928851UL:
                                        if (stringKey[0] == 101)
                                        {
                                            ____result.StartPage = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                            continue;
                                        }
                                        break;
                                }
                                break;
                            case 10:
                                // Ten-byte keys need two GetKey calls on the same span: the first
                                // consumes eight bytes, the second the remaining two, and both
                                // results must match.
                                switch (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 7308907237029278274UL:
                                        // The second call reads the two bytes left after the
                                        // first. Example: for a ten-byte key, eight bytes go to
                                        // the outer switch value and two to this comparison.
                                        if (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 29555UL)
                                        {
                                            ____result.Brightness = reader.ReadInt32();
                                            continue;
                                        }
                                        break;
                                    case 8020187893189469011UL:
                                        if (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 25956UL)
                                        {
                                            ____result.ScreenMode = reader.ReadBoolean();
                                            continue;
                                        }
                                        break;
                                }
                                break;
                            case 13:
                                // Thirteen-byte keys: the first GetKey takes eight bytes and the
                                // second the remaining five. The first constant here equals the
                                // one in the ten-byte Brightness case, so BrightnessLow shares its
                                // first eight bytes with Brightness and only the length and the
                                // remainder tell them apart.
                                switch (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 7308907237029278274UL:
                                        // Matches the five bytes left after the first eight.
                                        if (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 512968389491UL)
                                        {
                                            ____result.BrightnessLow = reader.ReadInt32();
                                            continue;
                                        }
                                        break;
                                    case 7523097616924762434UL:
                                        if (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 448629133428UL)
                                        {
                                            ____result.BacklightPath = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                            continue;
                                        }
                                        break;
                                }
                                break;
                            case 14:
                                // The fourteen-byte key is compared byte by byte against the
                                // stored span, with its header byte sliced off.
                                if (global::System.MemoryExtensions.SequenceEqual(stringKey, GetSpan_BrightnessHigh().Slice(1)))
                                {
                                    ____result.BrightnessHigh = reader.ReadInt32();
                                    continue;
                                }
                                break;
                        }
                        // Discards the value of any key not matched above.
                        reader.Skip();
                    }

                    // Restores the depth raised on entry.
                    reader.Depth--;
                    return ____result;
                }

                private static global::System.ReadOnlySpan<byte> GetSpan_Rotate() { return new byte[7] { 166, 82, 111, 116, 97, 116, 101 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_StartPage() { return new byte[10] { 169, 83, 116, 97, 114, 116, 80, 97, 103, 101 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_Language() { return new byte[9] { 168, 76, 97, 110, 103, 117, 97, 103, 101 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_Python() { return new byte[7] { 166, 80, 121, 116, 104, 111, 110 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_Sleep() { return new byte[6] { 165, 83, 108, 101, 101, 112 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_Brightness() { return new byte[11] { 170, 66, 114, 105, 103, 104, 116, 110, 101, 115, 115 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_Volume() { return new byte[7] { 166, 86, 111, 108, 117, 109, 101 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_FPS() { return new byte[4] { 163, 70, 80, 83 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_BacklightPath() { return new byte[14] { 173, 66, 97, 99, 107, 108, 105, 103, 104, 116, 80, 97, 116, 104 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_ScreenMode() { return new byte[11] { 170, 83, 99, 114, 101, 101, 110, 77, 111, 100, 101 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_Size2() { return new byte[6] { 165, 83, 105, 122, 101, 50 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_Pointer() { return new byte[8] { 167, 80, 111, 105, 110, 116, 101, 114 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_Rotate90() { return new byte[9] { 168, 82, 111, 116, 97, 116, 101, 57, 48 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_Rotate270() { return new byte[10] { 169, 82, 111, 116, 97, 116, 101, 50, 55, 48 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_BrightnessLow() { return new byte[14] { 173, 66, 114, 105, 103, 104, 116, 110, 101, 115, 115, 76, 111, 119 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_BrightnessHigh() { return new byte[15] { 174, 66, 114, 105, 103, 104, 116, 110, 101, 115, 115, 72, 105, 103, 104 }; }
            }

            /// <summary>
            /// Writes PageData as a map of five pairs: an Int32 index, a name, a list of ImgData, a
            /// ColorData and a single ImgData.
            /// </summary>
            internal sealed class PageDataFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::Tomate.PageData>
            {

                public void Serialize(ref MessagePackWriter writer, global::Tomate.PageData value, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (value == null)
                    {
                        writer.WriteNil();
                        return;
                    }

                    var formatterResolver = options.Resolver;
                    // The header count of 5 must equal the pairs written below.
                    writer.WriteMapHeader(5);
                    writer.WriteRaw(GetSpan_Index()); // write key as utf8
                    writer.Write(value.Index);
                    writer.WriteRaw(GetSpan_Name()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Name, options);
                    writer.WriteRaw(GetSpan_imgList()); // write key as utf8
                    // The list goes through ListFormatter<ImgData>, which writes the element count
                    // and then each element through the resolver's ImgData formatter, or writes
                    // nil for a null list.
                    formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::Tomate.ImgData>>().Serialize(ref writer, value.imgList, options);
                    writer.WriteRaw(GetSpan_Bcolor2()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::Tomate.ColorData>().Serialize(ref writer, value.Bcolor2, options);
                    writer.WriteRaw(GetSpan_curData()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::Tomate.ImgData>().Serialize(ref writer, value.curData, options);
                }

                /// <summary>
                /// Missing keys keep the PageData constructor's values, and unknown keys have their
                /// values skipped.
                /// </summary>
                public global::Tomate.PageData Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (reader.TryReadNil())
                    {
                        return null;
                    }

                    options.Security.DepthStep(ref reader);
                    var formatterResolver = options.Resolver;
                    var length = reader.ReadMapHeader();
                    var ____result = new global::Tomate.PageData();

                    for (int i = 0; i < length; i++)
                    {
                        var stringKey = MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                        switch (stringKey.Length)
                        {
                            case 4:
                                // Key matching is byte-exact, so this class's Index key and the
                                // index key used by CustomData and ImgData are different keys with
                                // different constants.
                                if (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 1701667150UL)
                                {
                                    ____result.Name = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                    continue;
                                }
                                break;
                            case 5:
                                if (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 517097156169UL)
                                {
                                    ____result.Index = reader.ReadInt32();
                                    continue;
                                }
                                break;
                            case 7:
                                // Three seven-byte keys share this length and are separated by
                                // their ulong values.
                                switch (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 14199571721708354UL:
                                        ____result.Bcolor2 = formatterResolver.GetFormatterWithVerify<global::Tomate.ColorData>().Deserialize(ref reader, options);
                                        continue;
                                    case 27431033849935203UL:
                                        ____result.curData = formatterResolver.GetFormatterWithVerify<global::Tomate.ImgData>().Deserialize(ref reader, options);
                                        continue;
                                    case 32777993389043049UL:
                                        ____result.imgList = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::Tomate.ImgData>>().Deserialize(ref reader, options);
                                        continue;
                                }
                                break;
                        }
                        // Discards the value of any key not matched above.
                        reader.Skip();
                    }

                    reader.Depth--;
                    return ____result;
                }

                private static global::System.ReadOnlySpan<byte> GetSpan_Index() { return new byte[6] { 165, 73, 110, 100, 101, 120 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_Name() { return new byte[5] { 164, 78, 97, 109, 101 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_imgList() { return new byte[8] { 167, 105, 109, 103, 76, 105, 115, 116 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_Bcolor2() { return new byte[8] { 167, 66, 99, 111, 108, 111, 114, 50 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_curData() { return new byte[8] { 167, 99, 117, 114, 68, 97, 116, 97 }; }
            }

            /// <summary>
            /// Writes Pages as a map of fourteen pairs holding a PageData list, three CustomData
            /// lists, a Variable list, an OptionData and several scalar members. Reading it
            /// recurses through those formatters, each raising reader.Depth one level.
            /// </summary>
            internal sealed class PagesFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::Tomate.Pages>
            {

                public void Serialize(ref MessagePackWriter writer, global::Tomate.Pages value, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (value == null)
                    {
                        writer.WriteNil();
                        return;
                    }

                    var formatterResolver = options.Resolver;
                    // The header count of 14 must equal the pairs written below.
                    writer.WriteMapHeader(14);
                    writer.WriteRaw(GetSpan_Path()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Path, options);
                    writer.WriteRaw(GetSpan_Name()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.Name, options);
                    writer.WriteRaw(GetSpan_Page()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::Tomate.PageData>>().Serialize(ref writer, value.Page, options);
                    writer.WriteRaw(GetSpan_CustomColors()); // write key as utf8
                    // CustomColors goes through the resolver's int array formatter, which writes
                    // nil for a null array.
                    formatterResolver.GetFormatterWithVerify<int[]>().Serialize(ref writer, value.CustomColors, options);
                    writer.WriteRaw(GetSpan_VarText()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.VarText, options);
                    writer.WriteRaw(GetSpan_VarList()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::Tomate.Variable>>().Serialize(ref writer, value.VarList, options);
                    writer.WriteRaw(GetSpan_Rotate()); // write key as utf8
                    writer.Write(value.Rotate);
                    writer.WriteRaw(GetSpan_StartPage()); // write key as utf8
                    // StartPage is written here with the integer overload and read with ReadInt32,
                    // while OptionData keeps a string under a key of the same name. Each formatter
                    // reads only its own layout.
                    writer.Write(value.StartPage);
                    writer.WriteRaw(GetSpan_cdSound()); // write key as utf8
                    // The three CustomData lists share one formatter type, and only their keys
                    // keep them apart.
                    formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::Tomate.CustomData>>().Serialize(ref writer, value.cdSound, options);
                    writer.WriteRaw(GetSpan_cdMusic()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::Tomate.CustomData>>().Serialize(ref writer, value.cdMusic, options);
                    writer.WriteRaw(GetSpan_cdImage()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::Tomate.CustomData>>().Serialize(ref writer, value.cdImage, options);
                    writer.WriteRaw(GetSpan_GridStep()); // write key as utf8
                    writer.Write(value.GridStep);
                    writer.WriteRaw(GetSpan_settings()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::Tomate.OptionData>().Serialize(ref writer, value.settings, options);
                    writer.WriteRaw(GetSpan_Pixel2()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::Tomate.SizeData>().Serialize(ref writer, value.Pixel2, options);
                }

                /// <summary>
                /// Missing keys keep the Pages constructor's values, unknown keys are skipped, and
                /// a repeated key leaves the later value.
                /// </summary>
                public global::Tomate.Pages Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (reader.TryReadNil())
                    {
                        return null;
                    }

                    options.Security.DepthStep(ref reader);
                    var formatterResolver = options.Resolver;
                    var length = reader.ReadMapHeader();
                    var ____result = new global::Tomate.Pages();

                    for (int i = 0; i < length; i++)
                    {
                        var stringKey = MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                        switch (stringKey.Length)
                        {
                            case 4:
                                // Three four-byte keys, each read whole by one GetKey.
                                switch (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 1701273936UL:
                                        ____result.Page = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::Tomate.PageData>>().Deserialize(ref reader, options);
                                        continue;
                                    case 1701667150UL:
                                        ____result.Name = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                        continue;
                                    case 1752457552UL:
                                        ____result.Path = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                        continue;
                                }
                                break;
                            case 6:
                                switch (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 55441140246864UL:
                                        ____result.Pixel2 = formatterResolver.GetFormatterWithVerify<global::Tomate.SizeData>().Deserialize(ref reader, options);
                                        continue;
                                    case 111550525632338UL:
                                        ____result.Rotate = reader.ReadBoolean();
                                        continue;
                                }
                                break;
                            case 7:
                                // Five seven-byte keys share this length. VarList and VarText
                                // differ only in later bytes, which the full ulong still covers.
                                switch (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 28268948329030755UL:
                                        ____result.cdSound = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::Tomate.CustomData>>().Deserialize(ref reader, options);
                                        continue;
                                    case 27981967304516707UL:
                                        ____result.cdMusic = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::Tomate.CustomData>>().Deserialize(ref reader, options);
                                        continue;
                                    case 28542640790791267UL:
                                        ____result.cdImage = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::Tomate.CustomData>>().Deserialize(ref reader, options);
                                        continue;
                                    case 32777993389760854UL:
                                        ____result.VarList = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.List<global::Tomate.Variable>>().Deserialize(ref reader, options);
                                        continue;
                                    case 32783473902248278UL:
                                        ____result.VarText = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                        continue;
                                }
                                break;
                            case 8:
                                switch (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 8099007406411444807UL:
                                        ____result.GridStep = reader.ReadInt32();
                                        continue;
                                    case 8315736636167316851UL:
                                        ____result.settings = formatterResolver.GetFormatterWithVerify<global::Tomate.OptionData>().Deserialize(ref reader, options);
                                        continue;
                                }
                                break;
                            case 9:
                                // The nine-byte StartPage key is compared byte by byte against its
                                // stored span, and the twelve-byte CustomColors key the same way.
                                if (global::System.MemoryExtensions.SequenceEqual(stringKey, GetSpan_StartPage().Slice(1)))
                                {
                                    ____result.StartPage = reader.ReadInt32();
                                    continue;
                                }
                                break;
                            case 12:
                                if (global::System.MemoryExtensions.SequenceEqual(stringKey, GetSpan_CustomColors().Slice(1)))
                                {
                                    ____result.CustomColors = formatterResolver.GetFormatterWithVerify<int[]>().Deserialize(ref reader, options);
                                    continue;
                                }
                                break;
                        }
                        // Discards the value of any key not matched above.
                        reader.Skip();
                    }

                    reader.Depth--;
                    return ____result;
                }

                private static global::System.ReadOnlySpan<byte> GetSpan_Path() { return new byte[5] { 164, 80, 97, 116, 104 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_Name() { return new byte[5] { 164, 78, 97, 109, 101 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_Page() { return new byte[5] { 164, 80, 97, 103, 101 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_CustomColors() { return new byte[13] { 172, 67, 117, 115, 116, 111, 109, 67, 111, 108, 111, 114, 115 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_VarText() { return new byte[8] { 167, 86, 97, 114, 84, 101, 120, 116 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_VarList() { return new byte[8] { 167, 86, 97, 114, 76, 105, 115, 116 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_Rotate() { return new byte[7] { 166, 82, 111, 116, 97, 116, 101 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_StartPage() { return new byte[10] { 169, 83, 116, 97, 114, 116, 80, 97, 103, 101 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_cdSound() { return new byte[8] { 167, 99, 100, 83, 111, 117, 110, 100 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_cdMusic() { return new byte[8] { 167, 99, 100, 77, 117, 115, 105, 99 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_cdImage() { return new byte[8] { 167, 99, 100, 73, 109, 97, 103, 101 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_GridStep() { return new byte[9] { 168, 71, 114, 105, 100, 83, 116, 101, 112 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_settings() { return new byte[9] { 168, 115, 101, 116, 116, 105, 110, 103, 115 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_Pixel2() { return new byte[7] { 166, 80, 105, 120, 101, 108, 50 }; }
            }

            /// <summary>
            /// Writes PointData as a two-element array, X then Y, both as Int32.
            /// </summary>
            internal sealed class PointDataFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::Tomate.PointData>
            {

                public void Serialize(ref MessagePackWriter writer, global::Tomate.PointData value, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (value == null)
                    {
                        writer.WriteNil();
                        return;
                    }

                    writer.WriteArrayHeader(2);
                    writer.Write(value.X);
                    writer.Write(value.Y);
                }

                /// <summary>
                /// Reads by position. A one-element array sets only X, and Y keeps its constructor
                /// default. Elements past index 1 are skipped.
                /// </summary>
                public global::Tomate.PointData Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (reader.TryReadNil())
                    {
                        return null;
                    }

                    options.Security.DepthStep(ref reader);
                    var length = reader.ReadArrayHeader();
                    var result = new global::Tomate.PointData();

                    for (int i = 0; i < length; i++)
                    {
                        switch (i)
                        {
                            case 0:
                                result.X = reader.ReadInt32();
                                break;
                            case 1:
                                result.Y = reader.ReadInt32();
                                break;
                            default:
                                reader.Skip();
                                break;
                        }
                    }
                    reader.Depth--;
                    return result;
                }
            }

            /// <summary>
            /// Writes PointFData as a two-element array, X then Y, both as floats read back with
            /// ReadSingle.
            /// </summary>
            internal sealed class PointFDataFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::Tomate.PointFData>
            {

                public void Serialize(ref MessagePackWriter writer, global::Tomate.PointFData value, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (value == null)
                    {
                        writer.WriteNil();
                        return;
                    }

                    writer.WriteArrayHeader(2);
                    writer.Write(value.X);
                    writer.Write(value.Y);
                }

                /// <summary>
                /// Reads by position like PointData, except that both coordinates come back through
                /// ReadSingle.
                /// </summary>
                public global::Tomate.PointFData Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (reader.TryReadNil())
                    {
                        return null;
                    }

                    options.Security.DepthStep(ref reader);
                    var length = reader.ReadArrayHeader();
                    var result = new global::Tomate.PointFData();

                    for (int i = 0; i < length; i++)
                    {
                        switch (i)
                        {
                            case 0:
                                result.X = reader.ReadSingle();
                                break;
                            case 1:
                                result.Y = reader.ReadSingle();
                                break;
                            default:
                                reader.Skip();
                                break;
                        }
                    }
                    reader.Depth--;
                    return result;
                }
            }

            /// <summary>
            /// Writes SizeData as a two-element array, Width then Height, both as Int32.
            /// </summary>
            internal sealed class SizeDataFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::Tomate.SizeData>
            {

                public void Serialize(ref MessagePackWriter writer, global::Tomate.SizeData value, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (value == null)
                    {
                        writer.WriteNil();
                        return;
                    }

                    writer.WriteArrayHeader(2);
                    writer.Write(value.Width);
                    writer.Write(value.Height);
                }

                /// <summary>
                /// Example: an array [640, 480, 1] sets Width to 640 and Height to 480, and skips
                /// the third element.
                /// </summary>
                public global::Tomate.SizeData Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (reader.TryReadNil())
                    {
                        return null;
                    }

                    options.Security.DepthStep(ref reader);
                    var length = reader.ReadArrayHeader();
                    var result = new global::Tomate.SizeData();

                    for (int i = 0; i < length; i++)
                    {
                        switch (i)
                        {
                            case 0:
                                result.Width = reader.ReadInt32();
                                break;
                            case 1:
                                result.Height = reader.ReadInt32();
                                break;
                            default:
                                reader.Skip();
                                break;
                        }
                    }
                    reader.Depth--;
                    return result;
                }
            }

            /// <summary>
            /// Writes Variable as a two-pair map of strings. Either string may be null and is then
            /// written as nil.
            /// </summary>
            internal sealed class VariableFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::Tomate.Variable>
            {

                public void Serialize(ref MessagePackWriter writer, global::Tomate.Variable value, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (value == null)
                    {
                        writer.WriteNil();
                        return;
                    }

                    var formatterResolver = options.Resolver;
                    // The header count of 2 must equal the pairs written below.
                    writer.WriteMapHeader(2);
                    writer.WriteRaw(GetSpan_key()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.key, options);
                    writer.WriteRaw(GetSpan_value()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<string>().Serialize(ref writer, value.value, options);
                }

                /// <summary>
                /// Missing keys keep the Variable constructor's values, and unknown keys are
                /// skipped.
                /// </summary>
                public global::Tomate.Variable Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (reader.TryReadNil())
                    {
                        return null;
                    }

                    options.Security.DepthStep(ref reader);
                    var formatterResolver = options.Resolver;
                    var length = reader.ReadMapHeader();
                    var ____result = new global::Tomate.Variable();

                    for (int i = 0; i < length; i++)
                    {
                        var stringKey = MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                        switch (stringKey.Length)
                        {
                            case 3:
                                // Both keys are short enough for one GetKey each, so there is one
                                // comparison per length.
                                if (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 7955819UL)
                                {
                                    ____result.key = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                    continue;
                                }
                                break;
                            case 5:
                                if (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 435761734006UL)
                                {
                                    ____result.value = formatterResolver.GetFormatterWithVerify<string>().Deserialize(ref reader, options);
                                    continue;
                                }
                                break;
                        }
                        reader.Skip();
                    }

                    reader.Depth--;
                    return ____result;
                }

                private static global::System.ReadOnlySpan<byte> GetSpan_key() { return new byte[4] { 163, 107, 101, 121 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_value() { return new byte[6] { 165, 118, 97, 108, 117, 101 }; }
            }

            /// <summary>
            /// Writes WindowData as a four-pair map: a SizeData, a PointData, a FontData and an int
            /// array.
            /// </summary>
            internal sealed class WindowDataFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::Tomate.WindowData>
            {

                public void Serialize(ref MessagePackWriter writer, global::Tomate.WindowData value, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (value == null)
                    {
                        writer.WriteNil();
                        return;
                    }

                    var formatterResolver = options.Resolver;
                    // The header count of 4 must equal the pairs written below.
                    writer.WriteMapHeader(4);
                    writer.WriteRaw(GetSpan_size2()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::Tomate.SizeData>().Serialize(ref writer, value.size2, options);
                    writer.WriteRaw(GetSpan_point2()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::Tomate.PointData>().Serialize(ref writer, value.point2, options);
                    writer.WriteRaw(GetSpan_font2()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<global::Tomate.FontData>().Serialize(ref writer, value.font2, options);
                    writer.WriteRaw(GetSpan_tab()); // write key as utf8
                    formatterResolver.GetFormatterWithVerify<int[]>().Serialize(ref writer, value.tab, options);
                }

                /// <summary>
                /// Missing keys keep the WindowData constructor's values, and unknown keys are
                /// skipped.
                /// </summary>
                public global::Tomate.WindowData Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                {
                    if (reader.TryReadNil())
                    {
                        return null;
                    }

                    options.Security.DepthStep(ref reader);
                    var formatterResolver = options.Resolver;
                    var length = reader.ReadMapHeader();
                    var ____result = new global::Tomate.WindowData();

                    for (int i = 0; i < length; i++)
                    {
                        var stringKey = MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                        switch (stringKey.Length)
                        {
                            case 3:
                                if (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 6447476UL)
                                {
                                    ____result.tab = formatterResolver.GetFormatterWithVerify<int[]>().Deserialize(ref reader, options);
                                    continue;
                                }
                                break;
                            case 5:
                                // size2 and font2 share the five-byte length and use the same
                                // constants as the matching keys in ImgData.
                                switch (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey))
                                {
                                    case 216450886003UL:
                                        ____result.size2 = formatterResolver.GetFormatterWithVerify<global::Tomate.SizeData>().Deserialize(ref reader, options);
                                        continue;
                                    case 216701759334UL:
                                        ____result.font2 = formatterResolver.GetFormatterWithVerify<global::Tomate.FontData>().Deserialize(ref reader, options);
                                        continue;
                                }
                                break;
                            case 6:
                                if (MessagePack.Internal.AutomataKeyGen.GetKey(ref stringKey) == 55475649998704UL)
                                {
                                    ____result.point2 = formatterResolver.GetFormatterWithVerify<global::Tomate.PointData>().Deserialize(ref reader, options);
                                    continue;
                                }
                                break;
                        }
                        reader.Skip();
                    }

                    reader.Depth--;
                    return ____result;
                }

                private static global::System.ReadOnlySpan<byte> GetSpan_size2() { return new byte[6] { 165, 115, 105, 122, 101, 50 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_point2() { return new byte[7] { 166, 112, 111, 105, 110, 116, 50 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_font2() { return new byte[6] { 165, 102, 111, 110, 116, 50 }; }
                private static global::System.ReadOnlySpan<byte> GetSpan_tab() { return new byte[4] { 163, 116, 97, 98 }; }
            }

            /// <summary>
            /// Groups the formatters for the enums declared inside the model's ImgData class and
            /// has no members of its own.
            /// </summary>
            internal class ImgData
            {
                /// <summary>
                /// Align is stored as its Int32 value, not its name, so changing the numbers of its
                /// members changes how existing data reads.
                /// </summary>
                internal sealed class AlignFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::Tomate.ImgData.Align>
                {

                    public void Serialize(ref MessagePackWriter writer, global::Tomate.ImgData.Align value, global::MessagePack.MessagePackSerializerOptions options)
                    {
                        // Casting to int and using the integer overload writes the smallest
                        // MessagePack integer form that holds the value.
                        writer.Write((int)value);
                    }

                    public global::Tomate.ImgData.Align Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                    {
                        // ReadInt32 accepts any integer encoding in Int32 range and throws on nil
                        // or on a token that is not an integer. The cast does not check the
                        // defined members, so any Int32 becomes a value of the enum type.
                        return (global::Tomate.ImgData.Align)reader.ReadInt32();
                    }
                }

                /// <summary>
                /// AlignV uses the same Int32 mapping as Align, with the same effect if its member
                /// numbers change.
                /// </summary>
                internal sealed class AlignVFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::Tomate.ImgData.AlignV>
                {

                    public void Serialize(ref MessagePackWriter writer, global::Tomate.ImgData.AlignV value, global::MessagePack.MessagePackSerializerOptions options)
                    {
                        writer.Write((int)value);
                    }

                    public global::Tomate.ImgData.AlignV Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                    {
                        return (global::Tomate.ImgData.AlignV)reader.ReadInt32();
                    }
                }

                /// <summary>
                /// ItemType uses the same Int32 mapping. The read side casts without checking
                /// against defined members.
                /// </summary>
                internal sealed class ItemTypeFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::Tomate.ImgData.ItemType>
                {

                    public void Serialize(ref MessagePackWriter writer, global::Tomate.ImgData.ItemType value, global::MessagePack.MessagePackSerializerOptions options)
                    {
                        writer.Write((int)value);
                    }

                    public global::Tomate.ImgData.ItemType Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                    {
                        return (global::Tomate.ImgData.ItemType)reader.ReadInt32();
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the System.Drawing namespace to group the framework enum formatters. Inside
        /// GeneratedMessagePackResolver the bare name System refers to this class, which is why
        /// framework types in this document are written with global::.
        /// </summary>
        internal class System
        {
            internal class Drawing
            {
                /// <summary>
                /// FontStyle is a flags enum, so a combination of styles is written as the combined
                /// Int32 and read back as the same combination.
                /// </summary>
                internal sealed class FontStyleFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::System.Drawing.FontStyle>
                {

                    public void Serialize(ref MessagePackWriter writer, global::System.Drawing.FontStyle value, global::MessagePack.MessagePackSerializerOptions options)
                    {
                        writer.Write((int)value);
                    }

                    public global::System.Drawing.FontStyle Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                    {
                        return (global::System.Drawing.FontStyle)reader.ReadInt32();
                    }
                }

                internal class Drawing2D
                {
                    /// <summary>
                    /// DashStyle is written and read as its Int32 value, and the read side casts
                    /// without a range check.
                    /// </summary>
                    internal sealed class DashStyleFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::System.Drawing.Drawing2D.DashStyle>
                    {

                        public void Serialize(ref MessagePackWriter writer, global::System.Drawing.Drawing2D.DashStyle value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            writer.Write((int)value);
                        }

                        public global::System.Drawing.Drawing2D.DashStyle Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            return (global::System.Drawing.Drawing2D.DashStyle)reader.ReadInt32();
                        }
                    }

                    /// <summary>
                    /// LineJoin is written and read as its Int32 value, in the same way as the
                    /// other enum formatters.
                    /// </summary>
                    internal sealed class LineJoinFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::System.Drawing.Drawing2D.LineJoin>
                    {

                        public void Serialize(ref MessagePackWriter writer, global::System.Drawing.Drawing2D.LineJoin value, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            writer.Write((int)value);
                        }

                        public global::System.Drawing.Drawing2D.LineJoin Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
                        {
                            return (global::System.Drawing.Drawing2D.LineJoin)reader.ReadInt32();
                        }
                    }
                }
            }
        }
    }
}
